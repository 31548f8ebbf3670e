/*
 * Converts a single 2D point to and from the text "x y" using the invariant culture. Reading
 * splits on whitespace and uses only the first two tokens, so extra tokens are ignored and fewer
 * than two fail on indexing. Writing puts exactly one space between the coordinates and none after
 * them, unlike the array parser.
 */
namespace Gml {
    using System.Globalization;
    using System.Xml;

    using Gml.Parsers;

    using Essentials = CityGmlParser.Essentials;

    public sealed class Point2DParser : INodeParser<Essentials.Mathematics.Topology.Core.Point2D> {
        public static readonly Point2DParser Instance = new Point2DParser ();

        private Point2DParser () {
        }

        /// <summary>
        /// Example: (1.5, -2) becomes "1.5 -2".
        /// </summary>
        public string ToString (Essentials.Mathematics.Topology.Core.Point2D value) => value.X.ToString (CultureInfo.InvariantCulture) + " " + value.Y.ToString (CultureInfo.InvariantCulture);

        public Essentials.Mathematics.Topology.Core.Point2D FromString (string s) {
            var list = s.SplitWhiteSpace ();

            return new Essentials.Mathematics.Topology.Core.Point2D (
                double.Parse (list[0], CultureInfo.InvariantCulture),
                double.Parse (list[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Repeats FromString on the element's inner text.
        /// </summary>
        public Essentials.Mathematics.Topology.Core.Point2D FromNode (XmlNode node) {
            var list = node.InnerText.SplitWhiteSpace ();

            return new Essentials.Mathematics.Topology.Core.Point2D (
                double.Parse (list[0], CultureInfo.InvariantCulture),
                double.Parse (list[1], CultureInfo.InvariantCulture));
        }

        public void ToNode (XmlNode node, Essentials.Mathematics.Topology.Core.Point2D value) => node.InnerText = value.X.ToString (CultureInfo.InvariantCulture) + " " + value.Y.ToString (CultureInfo.InvariantCulture);
    }
}

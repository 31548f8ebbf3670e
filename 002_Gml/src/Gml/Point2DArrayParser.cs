/*
 * Converts arrays of 2D points to and from a flat "x1 y1 x2 y2 ..." coordinate list using the
 * invariant culture. Parsing pairs consecutive whitespace-separated tokens into points. Writing
 * emits each point's X and Y, each followed by a space, so the text ends with a trailing space.
 * FromNode and ToNode repeat the string logic on the element's inner text rather than calling it.
 */
namespace Gml {
    using System.Globalization;
    using System.Xml;

    using Gml.Parsers;

    using Essentials = CityGmlParser.Essentials;

    public sealed class Point2DArrayParser : INodeParser<Essentials.Mathematics.Topology.Core.Point2D[]> {
        public static readonly Point2DArrayParser Instance = new Point2DArrayParser ();

        private Point2DArrayParser () {
        }

        public string ToString (Essentials.Mathematics.Topology.Core.Point2D[] value) {
            string s = string.Empty;

            // Example: the points (1, 2) and (3.5, 4) give "1 2 3.5 4 ".
            for (int i = 0; i < value.Length; ++i) {
                s +=
                    value[i].X.ToString (CultureInfo.InvariantCulture) + " " +
                    value[i].Y.ToString (CultureInfo.InvariantCulture) + " ";
            }

            return s;
        }

        public Essentials.Mathematics.Topology.Core.Point2D[] FromString (string s) {
            var list = s.SplitWhiteSpace ();

            // Example: "1 2 3 4" splits into four tokens and gives two points, (1, 2) and (3, 4).
            // With an odd count such as five tokens the array has length 2, and the third pass
            // indexes past the end and throws, so the input must hold whole pairs.
            var array = new Essentials.Mathematics.Topology.Core.Point2D[list.Length / 2];

            for (int i = 0, j = 0; i < list.Length; i += 2, j++) {
                array[j] = new Essentials.Mathematics.Topology.Core.Point2D (
                    double.Parse (list[i], CultureInfo.InvariantCulture),
                    double.Parse (list[i + 1], CultureInfo.InvariantCulture));
            }

            return array;
        }

        public Essentials.Mathematics.Topology.Core.Point2D[] FromNode (XmlNode node) {
            var list = node.InnerText.SplitWhiteSpace ();

            // Same pairing rule as FromString: the token count is halved to size the array.
            var array = new Essentials.Mathematics.Topology.Core.Point2D[list.Length / 2];

            for (int i = 0, j = 0; i < list.Length; i += 2, j++) {
                array[j] = new Essentials.Mathematics.Topology.Core.Point2D (
                    double.Parse (list[i], CultureInfo.InvariantCulture),
                    double.Parse (list[i + 1], CultureInfo.InvariantCulture));
            }

            return array;
        }

        /// <summary>
        /// An empty array writes empty inner text.
        /// </summary>
        public void ToNode (XmlNode node, Essentials.Mathematics.Topology.Core.Point2D[] value) {
            string s = string.Empty;

            for (int i = 0; i < value.Length; ++i) {
                s +=
                    value[i].X.ToString (CultureInfo.InvariantCulture) + " " +
                    value[i].Y.ToString (CultureInfo.InvariantCulture) + " ";
            }

            node.InnerText = s;
        }
    }
}

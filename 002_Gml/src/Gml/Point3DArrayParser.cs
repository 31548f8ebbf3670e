/*
 * Converts arrays of Point3D to and from flat coordinate text using only two coordinates per
 * point. Parsing reads consecutive token pairs as X and Y and sets every Z to 0. Writing emits
 * only X and Y, so Z values never reach the text. Numbers use the invariant culture, and written
 * text ends with a trailing space.
 */
namespace Gml {
    using System.Globalization;
    using System.Xml;

    using Gml.Parsers;

    using Essentials = CityGmlParser.Essentials;

    public sealed class Point3DArrayParser : INodeParser<Essentials.Mathematics.Topology.Core.Point3D[]> {
        public static readonly Point3DArrayParser Instance = new Point3DArrayParser ();

        private Point3DArrayParser () {
        }

        public string ToString (Essentials.Mathematics.Topology.Core.Point3D[] value) {
            string s = string.Empty;

            // Example: (1, 2, 9) and (3, 4, 5) write "1 2 3 4 ".
            for (int i = 0; i < value.Length; ++i) {
                s +=
                    value[i].X.ToString (CultureInfo.InvariantCulture) + " " +
                    value[i].Y.ToString (CultureInfo.InvariantCulture) + " ";
            }

            return s;
        }

        public Essentials.Mathematics.Topology.Core.Point3D[] FromString (string s) {
            var list = s.SplitWhiteSpace ();

            // Example: "1 2 3 4 5 6" gives three points, (1, 2, 0), (3, 4, 0) and (5, 6, 0),
            // rather than two 3D points. An odd token count makes the last pass index past the end
            // and throw.
            var array = new Essentials.Mathematics.Topology.Core.Point3D[list.Length / 2];

            for (int i = 0, j = 0; i < list.Length; i += 2, j++) {
                array[j] = new Essentials.Mathematics.Topology.Core.Point3D (
                    double.Parse (list[i], CultureInfo.InvariantCulture),
                    double.Parse (list[i + 1], CultureInfo.InvariantCulture),
                    0);
            }

            return array;
        }

        public Essentials.Mathematics.Topology.Core.Point3D[] FromNode (XmlNode node) {
            var list = node.InnerText.SplitWhiteSpace ();

            // Same two-token pairing as FromString, applied to the node's inner text.
            var array = new Essentials.Mathematics.Topology.Core.Point3D[list.Length / 2];

            for (int i = 0, j = 0; i < list.Length; i += 2, j++) {
                array[j] = new Essentials.Mathematics.Topology.Core.Point3D (
                    double.Parse (list[i], CultureInfo.InvariantCulture),
                    double.Parse (list[i + 1], CultureInfo.InvariantCulture),
                    0);
            }

            return array;
        }

        /// <summary>
        /// Writes the same X-and-Y-only text as ToString into the node.
        /// </summary>
        public void ToNode (XmlNode node, Essentials.Mathematics.Topology.Core.Point3D[] value) {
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

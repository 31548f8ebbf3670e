/*
 * Serializes a Matrix3D as 16 whitespace-separated invariant-culture numbers and reads them back
 * in the same order. Read as a row-major 4×4 grid, the text is the transpose of the Matrix3D with
 * its second and third rows and columns swapped. The offsets therefore sit in the fourth column,
 * and the Y and Z axes trade places. FromNode and ToNode apply the string forms to the element's
 * inner text.
 */
namespace Gml {
    using System.Globalization;
    using System.Xml;

    using Gml.Parsers;

    using Essentials = CityGmlParser.Essentials;

    public sealed class Matrix3DParser : INodeParser<Essentials.Mathematics.Topology.Core.Matrix3D> {
        public static readonly Matrix3DParser Instance = new Matrix3DParser ();

        private Matrix3DParser () {
        }

        /// <summary>
        /// Example: the identity with OffsetX 10, OffsetY 20 and OffsetZ 30 becomes "1 0 0 10 0 1 0
        /// 30 0 0 1 20 0 0 0 1 ". Note that OffsetZ comes before OffsetY, and the output ends with
        /// a trailing space.
        /// </summary>
        public string ToString (Essentials.Mathematics.Topology.Core.Matrix3D value) {
            var s = string.Empty;
            s += value.M11.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M31.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M21.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.OffsetX.ToString (CultureInfo.InvariantCulture) + " ";

            s += value.M13.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M33.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M23.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.OffsetZ.ToString (CultureInfo.InvariantCulture) + " ";

            s += value.M12.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M32.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M22.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.OffsetY.ToString (CultureInfo.InvariantCulture) + " ";

            s += value.M14.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M34.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M24.ToString (CultureInfo.InvariantCulture) + " ";
            s += value.M44.ToString (CultureInfo.InvariantCulture) + " ";

            return s;
        }

        /// <summary>
        /// Tokens are consumed strictly in the order ToString writes them. Fewer than 16 tokens
        /// fail when indexing, and tokens past the sixteenth are ignored.
        /// </summary>
        public Essentials.Mathematics.Topology.Core.Matrix3D FromString (string s) {
            var list = s.SplitWhiteSpace ();

            int i = 0;

            double M11 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M31 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M21 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double OffsetX = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);

            double M13 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M33 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M23 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double OffsetZ = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);

            double M12 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M32 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M22 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double OffsetY = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);

            double M14 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M34 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M24 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);
            double M44 = System.Convert.ToDouble (list[i++], CultureInfo.InvariantCulture);

            // Reassembling in the constructor's row order undoes the text's permutation. For
            // example, the second token becomes M31 and the fourth becomes OffsetX.
            return new Essentials.Mathematics.Topology.Core.Matrix3D (
                M11, M12, M13, M14,
                M21, M22, M23, M24,
                M31, M32, M33, M34,
                OffsetX, OffsetY, OffsetZ, M44);
        }

        public Essentials.Mathematics.Topology.Core.Matrix3D FromNode (XmlNode node) => FromString (node.InnerText);

        public void ToNode (XmlNode node, Essentials.Mathematics.Topology.Core.Matrix3D value) => node.InnerText = ToString (value);
    }
}

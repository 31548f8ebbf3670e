/*
 * Holds a 4x4 transform, starting as identity, that is read from whitespace-separated text. Parse
 * creates an instance and fills it through Deserialize. Deserialize reads sixteen numbers in the
 * invariant culture and stores them with rows and columns rearranged before building the Matrix3D.
 */
using System;
using System.Xml;
using Gml.Parsers;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;
using System.Globalization;
using Gml.Visualization;

namespace Gml
{
    public sealed class TransformationMatrix4x4
    {
        #region Properties
        public Matrix3D Matrix = Matrix3D.Identity;
        #endregion
        #region Constructors
        public TransformationMatrix4x4() { }
        #endregion
        #region Serialize
        public void Serialize(XmlNode parentNode)
        {

        }
        #endregion
        #region Deserialization
        public static TransformationMatrix4x4 Parse(string innerText)
        {
            TransformationMatrix4x4 instance = new TransformationMatrix4x4();
            instance.Deserialize(innerText);
            return instance;
        }
        public void Deserialize(string innerText)
        {
            // At least sixteen tokens are needed: fewer throw IndexOutOfRangeException, extras are
            // ignored, and a token that is not a number throws FormatException.
            string[] splittedInnerText = innerText.SplitWhiteSpace();
            int i = 0;
            // Tokens are read row by row: aa through ad is the first text row, ba through bd the
            // second, and so on, with the second letter giving the column.
            double aa = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double ab = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double ac = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double ad = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double ba = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double bb = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double bc = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double bd = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double ca = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double cb = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double cc = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double cd = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double da = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double db = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double dc = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            double dd = Convert.ToDouble(splittedInnerText[i++], CultureInfo.InvariantCulture);
            // The text is transposed, and its second and third indices are also swapped. For
            // example, ad (the first row's last entry) becomes the 13th argument, where
            // ImplicitGeometry places an X offset. cd and bd become the 14th and 15th arguments,
            // so the text's second and third axes trade places.
            Matrix = new Matrix3D(aa, ca, ba, da, ac, cc, bc, dc, ab, cb, bb, db, ad, cd, bd, dd);
        }
        #endregion
    }
}

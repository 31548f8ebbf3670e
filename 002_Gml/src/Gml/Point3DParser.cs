/*
 * Converts between Point3D and whitespace-separated text. The text holds X, then Z, then Y, and
 * the parser swaps the last two back when reading. A single shared instance is exposed through
 * Instance.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Parsers;
using System;
using System.Globalization;
using System.Xml;

namespace Gml
{
    public sealed class Point3DParser : INodeParser<Point3D>
    {
        private Point3DParser() { }
        /// <summary>
        /// The point (1, 2, 3) becomes "1 3 2", using invariant culture so decimals always use a
        /// period.
        /// </summary>
        public string ToString(Point3D value) { return value.X.ToString(CultureInfo.InvariantCulture) + " " + value.Z.ToString(CultureInfo.InvariantCulture) + " " + value.Y.ToString(CultureInfo.InvariantCulture); }
        /// <summary>
        /// "1 3 2" gives back (1, 2, 3). Fewer than three tokens make the array index throw.
        /// </summary>
        public Point3D FromString(string s) { var arr = s.SplitWhiteSpace(); return new Point3D(double.Parse(arr[0], CultureInfo.InvariantCulture), double.Parse(arr[2], CultureInfo.InvariantCulture), double.Parse(arr[1], CultureInfo.InvariantCulture)); }
        public Point3D FromNode(XmlNode node) 
        {
            try 
            {
                string[] arr = node.InnerText.SplitWhiteSpace(); 
                // Any failure in the whitespace parse, format or missing token, falls through to
                // the comma-separated forms below.
                return new Point3D(double.Parse(arr[0], CultureInfo.InvariantCulture), double.Parse(arr[2], CultureInfo.InvariantCulture), double.Parse(arr[1], CultureInfo.InvariantCulture)); 
            }
            catch 
            {
                string[] arr = node.InnerText.Split(new char[] { ',' });
                if (arr.Length == 2) 
                {
                    // Two comma parts fill X and the third coordinate, and the middle one is set
                    // to 0. For example, "4,5" gives (4, 0, 5).
                    return new Point3D(double.Parse(arr[0], CultureInfo.InvariantCulture), 0, double.Parse(arr[1], CultureInfo.InvariantCulture));
                }
                // Three comma parts use the same X, Z, Y swap. Errors here are no longer caught
                // and go to the caller.
                return new Point3D(double.Parse(arr[0], CultureInfo.InvariantCulture), double.Parse(arr[2], CultureInfo.InvariantCulture), double.Parse(arr[1], CultureInfo.InvariantCulture)); 
            } 
        }
        public string MakeString(Point3D value) { return value.X.ToString(CultureInfo.InvariantCulture) + " " + value.Z.ToString(CultureInfo.InvariantCulture) + " " + value.Y.ToString(CultureInfo.InvariantCulture); }
        public void ToNode(XmlNode node, Point3D value) { node.InnerText = MakeString(value); }
        /// <summary>
        /// The private constructor allows only this shared instance.
        /// </summary>
        public static readonly Point3DParser Instance = new Point3DParser();
    }
}

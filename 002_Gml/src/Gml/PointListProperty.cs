/*
 * Reads a list of points from any of four encodings (pointProperty, posList, pos or coordinates),
 * turns each coordinate group into a Point wrapped in SingleInnerClassNodeProperty, and appends it
 * to Elements. Each encoding seen is folded into SerializationMethod with Sum. Serialize later
 * switches on that value to write one posList element, one pos element per point, or defer to the
 * base list serializer.
 */
using System.Globalization;
using System.Linq;
using System.Xml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Parsers;

namespace Gml
{
    public class PointListProperty : AbstractMultipleSingleInnerClassNodePropertyNodeProperty<SingleInnerClassNodeProperty<Point>, Point>
    {
        /// <summary>
        /// Initialized from the static default when the instance is created, so changing
        /// DefaultSerializationMethod affects only properties created afterwards.
        /// </summary>
        public PointListSerializationMethod SerializationMethod = DefaultSerializationMethod;
        public static PointListSerializationMethod DefaultSerializationMethod = PointListSerializationMethod.PosList;

        public PointListProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName, Gml.Visualization.VisualizationBehaviour.Ignore)
        {
        }

        /// <summary>
        /// Called per child node, and the node's local name selects the encoding. A name that
        /// matches none of the four branches leaves both the list and SerializationMethod
        /// unchanged.
        /// </summary>
        public override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            // pointProperty nodes are nested Point objects, so they go through the base list
            // deserializer instead of token parsing.
            if (node.LocalName == "pointProperty")
            {
                SerializationMethod = SerializationMethod.Sum(PointListSerializationMethod.PointProperty);
                base.Deserialize(node, deserializationInformation);
            }
            else if (node.LocalName == "posList")
            {
                SerializationMethod = SerializationMethod.Sum(PointListSerializationMethod.PosList);
                // Tokens are read three at a time and placed as (first, third, second), so the
                // text 1 2 3 becomes Point3D(1, 3, 2). The bound i < Length - 2 drops a trailing
                // group of one or two tokens, so 7 tokens give two points.
                string[] tokens = node.InnerText.SplitWhiteSpace();
                for (int i = 0; i < tokens.Length - 2; i += 3)
                {
                    SingleInnerClassNodeProperty<Point> point = new SingleInnerClassNodeProperty<Point>(OwnerDocument, GmlNameSpace, GmlLocalName, VisualizationBehaviour)
                    {
                        Element = new Point(OwnerDocument)
                    };
                    point.Element.Pos.Value = new Point3D(
                        double.Parse(tokens[i], CultureInfo.InvariantCulture)
                        , double.Parse(tokens[i + 2], CultureInfo.InvariantCulture)
                        , double.Parse(tokens[i + 1], CultureInfo.InvariantCulture)
                        );
                    Elements.Add(point);
                }
            }
            else if (node.LocalName == "pos")
            {
                SerializationMethod = SerializationMethod.Sum(PointListSerializationMethod.Pos);
                // Uses the same three-token grouping and axis order as posList, so a pos with
                // three numbers yields one point.
                string[] tokens = node.InnerText.SplitWhiteSpace();
                for (int i = 0; i < tokens.Length - 2; i += 3)
                {
                    SingleInnerClassNodeProperty<Point> point = new SingleInnerClassNodeProperty<Point>(OwnerDocument, GmlNameSpace, GmlLocalName, VisualizationBehaviour)
                    {
                        Element = new Point(OwnerDocument)
                    };
                    point.Element.Pos.Value = new Point3D(
                        double.Parse(tokens[i], CultureInfo.InvariantCulture)
                        , double.Parse(tokens[i + 2], CultureInfo.InvariantCulture)
                        , double.Parse(tokens[i + 1], CultureInfo.InvariantCulture)
                        );
                    Elements.Add(point);
                }
            }
            else if (node.LocalName == "coordinates")
            {
                SerializationMethod = SerializationMethod.Sum(PointListSerializationMethod.Coordinates);
                // Each whitespace-separated token is one point with comma-separated values. Only
                // the first two values are used, placed as (first, 0, second), so 10,20 becomes
                // Point3D(10, 0, 20). A token without a comma throws IndexOutOfRangeException, and
                // non-numeric text makes double.Parse throw.
                string[] tokens = node.InnerText.SplitWhiteSpace();
                for (int i = 0; i < tokens.Length; i++)
                {
                    string[] coords = tokens[i].Split(',');
                    SingleInnerClassNodeProperty<Point> point = new SingleInnerClassNodeProperty<Point>(OwnerDocument, GmlNameSpace, GmlLocalName, VisualizationBehaviour)
                    {
                        Element = new Point(OwnerDocument)
                    };
                    point.Element.Pos.Value = new Point3D(
                        double.Parse(coords[0], CultureInfo.InvariantCulture)
                        , 0
                        , double.Parse(coords[1], CultureInfo.InvariantCulture)
                        );
                    Elements.Add(point);
                }
            }
        }

        public override void Serialize(XmlNode parentNode)
        {
            // Only the exact PosList and Pos values get their own output, and any other value goes
            // to the base serializer.
            switch (SerializationMethod)
            {
                case PointListSerializationMethod.PosList:
                    {
                        var posListNode = parentNode.CreateAndAppendElement(GmlNameSpace, "posList");
                        string values = string.Empty;
                        for (var i = 0; i < Elements.Count; i++)
                        {
                            if (Elements[i].Element != null)
                            {
                                // Items whose Element is null are skipped, and each written point
                                // is followed by a space, so the text ends with one trailing
                                // space.
                                values += Point3DParser.Instance.MakeString(Elements[i].Element.Pos.Value) + " ";
                            }
                        }

                        posListNode.InnerText = values;
                    }
                    break;
                case PointListSerializationMethod.Pos:
                    {
                        for (var i = 0; i < Elements.Count; i++)
                        {
                            if (Elements[i].Element != null)
                            {
                                // One pos child is created per non-null point, each written
                                // through Point3DParser.
                                Point3DParser.Instance.ToNode(parentNode.CreateAndAppendElement(GmlNameSpace, "pos"), Elements[i].Element.Pos.Value);
                            }
                        }
                    }
                    break;
                default:
                    base.Serialize(parentNode);
                    break;
            }
        }

        public override SingleInnerClassNodeProperty<Point> CreateProperty()
        {
            return new SingleInnerClassNodeProperty<Point>(OwnerDocument, GmlNameSpace, GmlLocalName, VisualizationBehaviour);
        }
    }
}

/*
 * Defines address elements in the xAL namespace as property-driven GML objects, each declaring its
 * child elements through DefineProperty in its constructor. A Locality may hold a
 * DependentLocality and a PostalCode, and a DependentLocality may hold a Thoroughfare, each beside
 * its own name or number strings.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class XalSchemaUtility
    {
        /// <summary>
        /// Prefix xAL and namespace URI handed to each class below as its base namespace.
        /// </summary>
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("xAL", "urn:oasis:names:tc:ciq:xsdschema:xAL:2.0");
    };

    /// <summary>
    /// Part of a locality, with an optional thoroughfare and a name.
    /// </summary>
    public sealed class DependentLocality : AbstractPropertyDrivenGmlNodeObject
    {
        public readonly SingleClassNodeProperty<Thoroughfare> Thoroughfare;
        public readonly SingleStringValueNodeProperty DependentLocalityName;

        public DependentLocality(IGmlDocument ownerDocument)
            : base(ownerDocument, XalSchemaUtility.NameSpace)
        {
            // Child objects are declared with VisualizationBehaviour.Ignore; string children carry
            // only an element name.
            DefineProperty(Thoroughfare = new SingleClassNodeProperty<Thoroughfare>(OwnerDocument, GmlNameSpace, "Thoroughfare", Visualization.VisualizationBehaviour.Ignore));
            DefineProperty(DependentLocalityName = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "DependentLocalityName"));
        }
    };

    /// <summary>
    /// Town-level element with an optional dependent locality, postal code and name.
    /// </summary>
    public sealed class Locality : AbstractPropertyDrivenGmlNodeObject
    {
        public SingleClassNodeProperty<DependentLocality> DependentLocality;
        public SingleClassNodeProperty<PostalCode> PostalCode;
        public readonly SingleStringValueNodeProperty LocalityName;

        public Locality(IGmlDocument ownerDocument)
            : base(ownerDocument, XalSchemaUtility.NameSpace)
        {
            DefineProperty(this.DependentLocality = new SingleClassNodeProperty<DependentLocality>(OwnerDocument, GmlNameSpace, "DependentLocality", Visualization.VisualizationBehaviour.Ignore));
            DefineProperty(this.PostalCode = new SingleClassNodeProperty<PostalCode>(OwnerDocument, GmlNameSpace, "PostalCode", Visualization.VisualizationBehaviour.Ignore));
            DefineProperty(LocalityName = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "LocalityName"));
        }
    };

    /// <summary>
    /// Wraps a single postal code number string.
    /// </summary>
    public sealed class PostalCode : AbstractPropertyDrivenGmlNodeObject
    {
        public readonly SingleStringValueNodeProperty PostalCodeNumber;

        public PostalCode(IGmlDocument ownerDocument)
            : base(ownerDocument, XalSchemaUtility.NameSpace)
        {
            DefineProperty(PostalCodeNumber = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "PostalCodeNumber"));
        }
    };

    /// <summary>
    /// Street element with a number and a name, both kept as strings.
    /// </summary>
    public sealed class Thoroughfare : AbstractPropertyDrivenGmlNodeObject
    {
        public readonly SingleStringValueNodeProperty ThoroughfareNumber;
        public readonly SingleStringValueNodeProperty ThoroughfareName;

        public Thoroughfare(IGmlDocument ownerDocument)
            : base(ownerDocument, XalSchemaUtility.NameSpace)
        {
            SingleStringValueNodeProperty property;
            DefineProperty(ThoroughfareNumber = property = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "ThoroughfareNumber"));
            DefineProperty(ThoroughfareName = property = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "ThoroughfareName"));
        }
    };
}

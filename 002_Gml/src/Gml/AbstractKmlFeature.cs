/*
 * Gives every KML feature six child-element properties, each built against the owner document and
 * registered through DefineProperty in the constructor. Four of them hold plain strings.
 * Visibility and open hold booleans that BooleanParser reads and writes.
 */
namespace Gml {
    public abstract class AbstractKmlFeature : AbstractKmlObject {
        public readonly SingleStringValueNodeProperty Name;

        public readonly SingleValueNodeProperty<bool> Visibility;

        public readonly SingleValueNodeProperty<bool> Open;

        public readonly SingleStringValueNodeProperty Address;

        public readonly SingleStringValueNodeProperty PhoneNumber;

        public readonly SingleStringValueNodeProperty Description;

        /// <summary>
        /// The gmlNameSpace argument goes only to the base constructor. Every property here gets
        /// the fixed KmlSchemaUtility.NameSpace plus its own local element name. OwnerDocument can
        /// be read here because the base constructor has already run.
        /// </summary>
        public AbstractKmlFeature (IGmlDocument ownerDocument, CityGmlParser.Standards.W3C.Xml.Core.XmlNameSpace gmlNameSpace) : base (ownerDocument, gmlNameSpace) {
            SingleStringValueNodeProperty nameProperty;
            DefineProperty (Name = nameProperty = new SingleStringValueNodeProperty (OwnerDocument, KmlSchemaUtility.NameSpace, "name"));

            SingleValueNodeProperty<bool> visibilityProperty;
            // Visibility and Open pass true as their second constructor argument. They share the
            // single BooleanParser instance, so their element text goes through bool.Parse.
            DefineProperty (Visibility = visibilityProperty = new SingleValueNodeProperty<bool> (OwnerDocument, true, BooleanParser.Instance, KmlSchemaUtility.NameSpace, "visibility"));

            SingleValueNodeProperty<bool> openProperty;
            DefineProperty (Open = openProperty = new SingleValueNodeProperty<bool> (OwnerDocument, true, BooleanParser.Instance, KmlSchemaUtility.NameSpace, "open"));

            SingleStringValueNodeProperty addressProperty;
            DefineProperty (Address = addressProperty = new SingleStringValueNodeProperty (OwnerDocument, KmlSchemaUtility.NameSpace, "address"));

            SingleStringValueNodeProperty phoneNumberProperty;
            DefineProperty (PhoneNumber = phoneNumberProperty = new SingleStringValueNodeProperty (OwnerDocument, KmlSchemaUtility.NameSpace, "phoneNumber"));

            SingleStringValueNodeProperty descriptionProperty;
            DefineProperty (Description = descriptionProperty = new SingleStringValueNodeProperty (OwnerDocument, KmlSchemaUtility.NameSpace, "description"));
        }
    }
}

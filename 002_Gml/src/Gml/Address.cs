namespace Gml {
  /// <summary>
  /// Address feature that pairs a point geometry with a nested address record, each marked to be
  /// ignored by visualization.
  /// </summary>
  public sealed class Address : AbstractFeature {
    public readonly SingleInnerClassNodeProperty<MultiPoint> MultiPoint;
    public readonly SingleInnerClassNodeProperty<AddressDetails> XalAddress;
    public Address(IGmlDocument ownerDocument) : base(ownerDocument, CityGmlBaseSchemaUtility.NameSpace) {
      // Each property is built and assigned to its readonly field inside the DefineProperty call,
      // so the field and the registered property are the same object.
      DefineProperty(
        MultiPoint = new SingleInnerClassNodeProperty<MultiPoint>(
          OwnerDocument, GmlNameSpace, "multiPoint", Visualization.VisualizationBehaviour.Ignore));
      DefineProperty(
        XalAddress = new SingleInnerClassNodeProperty<AddressDetails>(
          OwnerDocument, GmlNameSpace, "xalAddress", Visualization.VisualizationBehaviour.Ignore));
    }
  }

  /// <summary>
  /// Wraps one Country child and is built in the Xal namespace, not the CityGML base namespace that
  /// Address uses.
  /// </summary>
  public sealed class AddressDetails : AbstractPropertyDrivenGmlNodeObject {
    public readonly SingleClassNodeProperty<Country> Country;
    public AddressDetails(IGmlDocument ownerDocument) : base(ownerDocument, XalSchemaUtility.NameSpace) {
      DefineProperty(
        Country = new SingleClassNodeProperty<Country>(OwnerDocument, GmlNameSpace, "Country", Visualization.VisualizationBehaviour.Ignore));
    }
  }
  /// <summary>
  /// Holds a Locality child and a CountryName string.
  /// </summary>
  public sealed class Country : AbstractPropertyDrivenGmlNodeObject {
    public readonly SingleClassNodeProperty<Locality> Locality;
    public readonly SingleStringValueNodeProperty CountryName;
    public Country(IGmlDocument ownerDocument) : base(ownerDocument, XalSchemaUtility.NameSpace) {
      DefineProperty(
        Locality = new SingleClassNodeProperty<Locality>(OwnerDocument, GmlNameSpace, "Locality", Visualization.VisualizationBehaviour.Ignore));
      // CountryName is the only property here created without a visualization behaviour argument.
      DefineProperty(
        CountryName = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "CountryName"));
    }
  }
}

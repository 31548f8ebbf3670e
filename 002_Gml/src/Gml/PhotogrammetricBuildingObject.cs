/*
 * Adds an optional roof elevation to the properties that every SydavelAbstractBuilding defines. It
 * is parsed as a double and is null when absent. The base constructor registers its properties
 * first.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class PhotogrammetricBuildingObject : SydavelAbstractBuilding
    {
        public readonly SingleNullableValueNodeProperty<double> roofElevation;

        public PhotogrammetricBuildingObject(IGmlDocument ownerDocument)
            : base(ownerDocument)
        {
            roofElevation = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "roofElevation");
            DefineProperty(roofElevation);
        }
    }
}

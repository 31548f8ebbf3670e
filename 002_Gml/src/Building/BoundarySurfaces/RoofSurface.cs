using CityGmlParser.Standards.OWCFirst.Gml.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class RoofSurface : AbstractBoundarySurface
    {
        public RoofSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}

using CityGmlParser.Standards.OWCFirst.Gml.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class WallSurface : AbstractBoundarySurface
    {
        public WallSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}

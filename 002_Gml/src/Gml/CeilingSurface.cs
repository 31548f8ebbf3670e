/*
 * Ceiling boundary surface that adds nothing to its base except fixing the namespace to the
 * building schema.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class CeilingSurface : AbstractBoundarySurface
    {
        public CeilingSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}


/*
 * Building part with the full AbstractBuilding property set, used as a child in
 * ConsistsOfBuildingParts.
 */
namespace Gml
{
    public sealed class BuildingPart : AbstractBuilding
    {
        public BuildingPart(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}

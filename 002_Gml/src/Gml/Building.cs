
/*
 * Concrete building whose whole property set comes from AbstractBuilding, in the building
 * namespace.
 */
namespace Gml
{
    public sealed class Building : AbstractBuilding
    {
        public Building(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}

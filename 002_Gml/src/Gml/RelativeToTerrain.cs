/*
 * Where an object lies relative to the terrain, ordered from entirely above to entirely below.
 */
namespace Gml
{
    /// <summary>
    /// CityGML 2.0 core:RelativeToTerrainType.
    /// </summary>
    public enum RelativeToTerrain
    {
        entirelyAboveTerrain,
        substantiallyAboveTerrain,
        substantiallyAboveAndBelowTerrain,
        substantiallyBelowTerrain,
        entirelyBelowTerrain
    }
}

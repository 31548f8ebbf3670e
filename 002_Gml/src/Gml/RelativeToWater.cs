/*
 * Where an object lies relative to the water surface, ordered from entirely above to entirely
 * below, plus a temporary above-and-below case.
 */
namespace Gml
{
    /// <summary>
    /// CityGML 2.0 core:RelativeToWaterType.
    /// </summary>
    public enum RelativeToWater
    {
        entirelyAboveWaterSurface,
        substantiallyAboveWaterSurface,
        substantiallyAboveAndBelowWaterSurface,
        substantiallyBelowWaterSurface,
        entirelyBelowWaterSurface,
        temporarilyAboveAndBelowWaterSurface
    }
}

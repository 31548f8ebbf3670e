/*
 * The winding direction of a curve: clockwise or counterclockwise.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public enum CurveOrientation
    {
        ClockWise,
        CounterClockWise
    }
}

/*
 * Integer rectangle given by its corner X and Y, its width and its height.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Rectangle2I
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }
}

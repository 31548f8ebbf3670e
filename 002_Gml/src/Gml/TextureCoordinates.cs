/*
 * Immutable pairing of a ring reference with its UV points. RingId is the reference minus a
 * leading '#', so "#r1" gives "r1".
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace Gml
{
    public struct TextureCoordinates
    {
        public static readonly TextureCoordinates Empty = new TextureCoordinates("#", new Point2D[0]);

        public readonly string RingId;
        public readonly string Ring;
        public readonly Point2D[] UV;

        public TextureCoordinates(string ring, Point2D[] uv)
        {
            Ring = ring;
            // A null ring throws at the Length access.
            if (ring.Length > 0 && ring.StartsWith("#"))
            {
                RingId = ring.Substring(1);
            }
            else
            {
                RingId = ring;
            }
            UV = uv;
        }
    }
}

// Stand-in for the Unity engine's UnityEngine assembly (not available outside Unity): only Color32, the RGBA byte
// colour that MathTopology packs doubles into (EncodeFloatRGBA/DecodeFloatRGBA). The render files' types come with issue 9.
namespace UnityEngine
{
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;
    }
}

// Stand-in for UnityEngine (the Unity host is not rebuilt): only the members that 002_Gml uses.
namespace UnityEngine
{
	/// <summary>A colour as four bytes r, g, b, a (in this order: the code copies arrays of them through pointers).</summary>
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;
	}

	/// <summary>Named by an alias in the extrusion files; none of its members is used.</summary>
	public static class Mathf
	{
	}
}

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// The three corners of one triangle of a MeshDataF with their UV sets and normals (a value: copies are refined apart).
	/// </summary>
	public struct MeshTriangleDataF
	{
		public UnityEngine.Vector3 Px1, Px2, Px3;
		public UnityEngine.Vector2 UV1x1, UV1x2, UV1x3;
		public UnityEngine.Vector2 UV2x1, UV2x2, UV2x3;
		public UnityEngine.Vector2 UV3x1, UV3x2, UV3x3;
		public UnityEngine.Vector2 UV4x1, UV4x2, UV4x3;
		public UnityEngine.Vector3 Normalx1, Normalx2, Normalx3;
	}
}

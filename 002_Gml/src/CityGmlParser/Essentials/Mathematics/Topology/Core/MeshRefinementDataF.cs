/*
 * Collects refined triangles as unindexed lists. Each Add appends the three corners, so Vertices
 * and every present attribute list grow by 3 per triangle and stay equal in length.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	public class MeshRefinementDataF
	{
		public List<UnityEngine.Vector3> Vertices = null;
		public List<UnityEngine.Vector2> UV1 = null;
		public List<UnityEngine.Vector2> UV2 = null;
		public List<UnityEngine.Vector2> UV3 = null;
		public List<UnityEngine.Vector2> UV4 = null;
		public List<UnityEngine.Vector3> Normals = null;

		/// <summary>
		/// An attribute list is created only when the source mesh has that array, so null here
		/// means the attribute is absent and Add skips it.
		/// </summary>
		public MeshRefinementDataF(MeshDataF builder)
		{
			Vertices = new List<UnityEngine.Vector3>();
			UV1 = builder.UV1 != null ? new List<UnityEngine.Vector2>() : null;
			UV2 = builder.UV2 != null ? new List<UnityEngine.Vector2>() : null;
			UV3 = builder.UV3 != null ? new List<UnityEngine.Vector2>() : null;
			UV4 = builder.UV4 != null ? new List<UnityEngine.Vector2>() : null;
			Normals = builder.Normals != null ? new List<UnityEngine.Vector3>() : null;
		}

		/// <summary>
		/// Corners are appended in order 1, 2, 3, so the k-th triangle added (from 0) occupies
		/// entries 3k, 3k + 1 and 3k + 2.
		/// </summary>
		public void Add(MeshTriangleDataF meshTriangleData)
		{
			Vertices.Add(meshTriangleData.Px1);
			Vertices.Add(meshTriangleData.Px2);
			Vertices.Add(meshTriangleData.Px3);

			if (UV1 != null)
			{
				UV1.Add(meshTriangleData.UV1x1);
				UV1.Add(meshTriangleData.UV1x2);
				UV1.Add(meshTriangleData.UV1x3);
			}

			if (UV2 != null)
			{
				UV2.Add(meshTriangleData.UV2x1);
				UV2.Add(meshTriangleData.UV2x2);
				UV2.Add(meshTriangleData.UV2x3);
			}

			if (UV3 != null)
			{
				UV3.Add(meshTriangleData.UV3x1);
				UV3.Add(meshTriangleData.UV3x2);
				UV3.Add(meshTriangleData.UV3x3);
			}

			if (UV4 != null)
			{
				UV4.Add(meshTriangleData.UV4x1);
				UV4.Add(meshTriangleData.UV4x2);
				UV4.Add(meshTriangleData.UV4x3);
			}

			if (Normals != null)
			{
				Normals.Add(meshTriangleData.Normalx1);
				Normals.Add(meshTriangleData.Normalx2);
				Normals.Add(meshTriangleData.Normalx3);
			}
		}
	}
}

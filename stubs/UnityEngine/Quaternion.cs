// Stand-in for UnityEngine (the Unity host is not rebuilt): only the members that 002_Gml uses.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>The rotation that turns +z to <paramref name="forward"/> and +y towards <paramref name="upwards"/>; the identity for a zero forward (as in Unity).</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude == 0f)
				return new Quaternion(0f, 0f, 0f, 1f);
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// rotation matrix with the columns r, u, f, turned into a quaternion
			float trace = r.x + u.y + f.z;
			if (trace > 0f)
			{
				float s = 0.5f / (float)Math.Sqrt(trace + 1f);
				return new Quaternion((u.z - f.y) * s, (f.x - r.z) * s, (r.y - u.x) * s, 0.25f / s);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = 2f * (float)Math.Sqrt(1f + r.x - u.y - f.z);
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = 2f * (float)Math.Sqrt(1f + u.y - r.x - f.z);
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = 2f * (float)Math.Sqrt(1f + f.z - r.x - u.y);
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
		}
	}
}

using UnityEngine;

namespace CityGmlParser.Essentials.RandomAccessFrameImplementation
{
	/// <summary>
	/// Position, rotation and scale of an animated object (the head of an extrusion).
	/// </summary>
	public class TransformationVector3
	{
		public Vector3 Position;
		public Quaternion Rotation;
		public Vector3 Scale;
	}
}

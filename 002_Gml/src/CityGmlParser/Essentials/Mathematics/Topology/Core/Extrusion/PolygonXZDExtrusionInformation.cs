/*
 * Empty sealed class with only a parameterless constructor and no state.
 */
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core.Extrusion
{
	public sealed class PolygonXZDExtrusionInformation
	{
		public PolygonXZDExtrusionInformation()
		{
		}
	}
}

/*
 * Curve type parsed in the primitives namespace; its segment list is a plain field.
 */
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class Curve : AbstractCurve
	{
		#region Remarks
		#endregion

		#region Properties
		/// <summary>
		/// Not passed to DefineProperty, unlike the other geometry members, so it is not among this
		/// object's declared properties.
		/// </summary>
		public List<AbstractCurveSegment> segments = new List<AbstractCurveSegment>();
		#endregion
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		#region ConstructorsAndDestructor

		public Curve(IGmlDocument ownerDocument)
			: base(ownerDocument, GeometryPrimitivesSchemaUtility.NameSpace)
		{ 
		}
		#endregion
		//-------------------------------------------------------------------------
	}
}

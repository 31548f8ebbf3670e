using System;
using System.Linq;
using Gml;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Geometry = NetTopologySuite.Geometries.Geometry;
using GeometryFactory = NetTopologySuite.Geometries.GeometryFactory;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony {
	public sealed partial class CalculatedAreaPropertyValidator : IValidator<CityModelExtraction>
	{
		/// <summary>
		/// Allowed relative deviation: 0.1 means within 10% of the geometric area.
		/// </summary>
		const double calculatedAreaGeometryErrorRate = 0.1;

		/// <summary>
		/// Compares the calculated area with the (X, Z) area of the union of the floor polygons of the installation.
		/// </summary>
		internal static bool CompareWithGeometry(BuildingInstallation installation, double calculatedArea, out double surfaceArea)
		{
			// Only X and Z are kept, which drops Y, the coordinate this code treats as height.
			Geometry[] floors = IndependentSectionTouchControl.CollectBalkonyFloorPolygons(installation)
				.Select(p => (Geometry)GeometryFactory.Default.CreatePolygon(p.Select(q => new Coordinate(q.X, q.Z)).ToArray())).ToArray();
			// The union counts overlapping floor polygons only once.
			surfaceArea = GeometryFactory.Default.BuildGeometry(floors).Union().Area;
			// For a geometric area of 20, calculated areas from 18 to 22 pass. For a geometric
			// area of 0, only 0 passes.
			return Math.Abs(calculatedArea - surfaceArea) <= calculatedAreaGeometryErrorRate * surfaceArea;
		}
	}
}

using Gml;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Validation.Core;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed partial class IndependentSectionTouchControl : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Collects the horizontal polygons of the floor surfaces of a balcony (or terrace).
        /// </summary>
        internal static List<Point3D[]> CollectBalkonyFloorPolygons(BuildingInstallation balcony)
        {
            // An empty list makes the touch check return without output.
            var balkonyPolygons = new List<Point3D[]>();
            if (balcony.BoundedBys == null || balcony.BoundedBys.Elements == null) return balkonyPolygons;

            foreach (var boundedBy in balcony.BoundedBys.Elements)
            {
                // Only FloorSurface boundaries with a Lod2 multisurface contribute.
                if (!(boundedBy.Element is FloorSurface) || boundedBy.Element.Lod2MultiSurface == null || boundedBy.Element.Lod2MultiSurface.Element == null) continue;

                foreach (var surfaceMember in boundedBy.Element.Lod2MultiSurface.Element.SurfaceMembers.Elements)
                {
                    Point3D[] points = GeneralUtilities.GetPointsOfSurface(surfaceMember.Element).ToArray();
                    // A polygon is kept when every point lies within DISTANCE_TOLERANCE of the
                    // first point's Y, that is, when it is horizontal. The length check keeps an
                    // empty surface from reaching points[0].
                    if (points.Length > 0 && points.All(p => Math.Abs(p.Y - points[0].Y) <= DISTANCE_TOLERANCE))
                        balkonyPolygons.Add(points);
                }
            }
            return balkonyPolygons;
        }
    }
}

/*
 * Estimates a typical width of a 2D NetTopologySuite geometry, such as an overlap region, by
 * cutting it with straight probe lines through its centroid and taking the median cut length;
 * lines and empty geometries give 0.
 */
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;

namespace UI.Validation.Utility
{
    public sealed class GeometricCalculations
    {
        public static double CalculateMedianThickness(Geometry intersectionGeo)
        {
            if (intersectionGeo is LineString)
                return 0;
            if (intersectionGeo.IsEmpty)
                return 0;
            Coordinate middlePoint = intersectionGeo.Centroid.Coordinate;
            Coordinate[] coordinates = intersectionGeo.Envelope.Coordinates;
            double distance = 0;
            for (int i = 0; i < coordinates.Length; i++)
            {
                double currentDistance = coordinates[i].Distance(middlePoint);
                if (currentDistance > distance)
                {
                    distance = currentDistance;
                }
            }
            // The radius is the farthest envelope corner from the centroid plus one, so every
            // probe line reaches past the whole geometry.
            distance = distance + 1;

            List<double> distances = new List<double>();
            // Sixty lines at 3-degree steps from 0 to 177 degrees; 180 would repeat the 0-degree
            // line.
            for (double angle = 0; angle < 180; angle += 3)
            {
                double realAngle = (angle * Math.PI) / 180;
                Coordinate coordinates1 = new Coordinate(middlePoint.X + distance * Math.Cos(realAngle), middlePoint.Y + distance * Math.Sin(realAngle));
                Coordinate coordinates2 = new Coordinate(middlePoint.X - distance * Math.Cos(realAngle), middlePoint.Y - distance * Math.Sin(realAngle));
                LineString lineTest = new LineString(new Coordinate[] { coordinates1, coordinates2 });
                Geometry geometryTest = lineTest.Intersection(intersectionGeo);
                // Intersection coordinates are read in consecutive pairs, and each pair is taken
                // as one cut segment's length.
                for (int i = 0; i < (geometryTest.Coordinates.Length - 1); i = i + 2)
                {
                    distances.Add(geometryTest.Coordinates[i].Distance(geometryTest.Coordinates[i + 1]));
                }
            }
            distances.Sort();
            if (distances.Count > 0)
            {
                // Upper median after sorting: 5 lengths and 4 lengths both give index 2.
                return distances[distances.Count / 2];
            }
            return 0;
        }
    }
}

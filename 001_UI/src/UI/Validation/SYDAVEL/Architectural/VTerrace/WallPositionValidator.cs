/*
 * Checks that each terrace's walls start where its floor ends by comparing Y coordinates. It takes
 * the lowest Y over every point of every WallSurface's LoD2 surface members and the highest Y over
 * every FloorSurface's points. The terrace is reported when the two differ by more than 0.00001.
 * The CityModelExtraction overload runs this for every terrace extraction.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class WallPositionValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "wallPosition";

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Terrace.BoundedBys.Elements;
            // An empty boundary list skips the check, so no error is reported.
            if (boundedBys == null || boundedBys.Count == 0) return;
            
            // These are sentinels. If no wall point or no floor point is found, that side keeps
            // its extreme value, the difference becomes huge or infinite, and the error is
            // reported.
            double wallYMinimum = double.MaxValue;
            double floorYMaximum = double.MinValue;

            for (int i = 0; i < boundedBys.Count; i++)
            {
                // Surfaces other than walls and floors are ignored by this comparison.
                if (boundedBys[i].Element is WallSurface wallSurface)
                {
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = wallSurface.Lod2MultiSurface.Element.SurfaceMembers.Elements;

                    for (int s = 0; s < surfaceMembers.Count; s++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(surfaceMembers[s].Element);

                        for (int p = 0; p < points.Count; p++)
                        {
                            if (wallYMinimum > points[p].Y) wallYMinimum = points[p].Y;
                        }
                    }
                }
                else if (boundedBys[i].Element is FloorSurface floorSurface)
                {
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = floorSurface.Lod2MultiSurface.Element.SurfaceMembers.Elements;

                    for (int s = 0; s < surfaceMembers.Count; s++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(surfaceMembers[s].Element);

                        for (int p = 0; p < points.Count; p++)
                        {
                            if (floorYMaximum < points[p].Y) floorYMaximum = points[p].Y;
                        }
                    }
                }
            }

            // Example: a lowest wall point at Y 0.0 and a highest floor point at Y 0.0 pass; a
            // highest floor point at 0.2 gives a difference of 0.2 and the error. Only the highest
            // floor point is compared, so a sloped floor is judged by its top.
            if (Math.Abs(wallYMinimum - floorYMaximum) > 0.00001)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WallShouldStartOnTheFloor"), GeneralUtilities.AddIDText(extraction.Terrace));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}

/*
 * Checks each terrace for a floor that is too thin. It gathers every point of every LOD2 surface
 * under the terrace's FloorSurface boundaries and takes the spread between the highest and lowest
 * Y value. When that spread is below the limit, it reports a localized error. The city-model
 * overload runs the terrace check for each terrace extraction in order.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using System.Collections.Generic;
using Gml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;



namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class FloorThicknessValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "floorThickness"; } }

        /// <summary>
        /// Y spread below which an error is raised. It is compared as a double after widening from
        /// float, so the limit is the nearest float to 0.09 (about 0.0900000036) rather than 0.09
        /// exactly.
        /// </summary>
        const float THICKNESS_LIMIT = 0.09f;

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Terrace.BoundedBys.Elements;
            double maxY = 0;
            double minY = double.MaxValue;

            if (boundedBys != null && boundedBys.Count > 0)
            {
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // Only FloorSurface boundaries count; every other kind of boundary surface is
                    // passed over.
                    if (boundedBys[i].Element is FloorSurface)
                    {
                        FloorSurface floorSurface = (FloorSurface)(boundedBys[i].Element);
                        List<SingleInnerClassNodeProperty<AbstractSurface>> multipleSurface = floorSurface.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < multipleSurface.Count; j++)
                        {
                            List<Point3D> points = GeneralUtilities.GetPointsOfSurface(multipleSurface[j].Element);
                            for (int k = 0; k < points.Count; k++)
                            {
                                if (maxY < points[k].Y) maxY = points[k].Y;
                                if (minY > points[k].Y) minY = points[k].Y;
                            }
                        }
                    }
                }

            }

            // The value is the Y range rather than a mean. For floor points at Y 3.00 and 3.05 it
            // is 0.05, which is under the limit and reports an error.
            double averageThickness = maxY - minY;
            if (averageThickness < THICKNESS_LIMIT)
            {
                // The spread is formatted with the current culture's ToString, so the decimal
                // separator in the message follows the running culture.
                output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_TerraceFloorThickness", new string[] { averageThickness.ToString() }), extraction.Terrace.AddIDText());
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

/*
 * Checks that the LOD2 multi-surface of each independent section spans enough height in its Y
 * coordinates. It does this by finding the smallest and the next distinct larger Y over every
 * point of every surface member. The city-model overload skips sections whose storey id starts
 * with "CK_", as decided by IsParentAttic. Geometry that is missing or not a MultiSurface is
 * passed over silently.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class FloorThicknessValidator : IValidator<IndependentSectionExtraction>,
                                                  IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Used only as the number shown in the error message. The comparison itself uses the
        /// literal 0.0999.
        /// </summary>
        private const float THICKNESS_LIMIT = 0.1f;

        public string Name { get { return "floorThickness"; } }

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            if (extraction.IndependentSection.Lod2Geometry != null && extraction.IndependentSection.Lod2Geometry.Element != null)
            {
                if (extraction.IndependentSection.Lod2Geometry.Element is MultiSurface)
                {
                    MultiSurface MultiSurface = extraction.IndependentSection.Lod2Geometry.Element as MultiSurface;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> roof = MultiSurface.SurfaceMembers.Elements;

                    // Both start at MaxValue. If every point shares one Y, max stays MaxValue, the
                    // difference is huge, and no error is raised.
                    double min = Double.MaxValue;
                    double max = Double.MaxValue;
                    for (int i = 0; i < roof.Count; i++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(roof[i].Element);

                        for (int y = 0; y < points.Count; y++)
                        {
                            // A new lowest Y pushes the old minimum into max, so max ends as the
                            // second-smallest distinct Y. For Y values 3.2 then 3.0, min becomes
                            // 3.2, then max becomes 3.2 and min becomes 3.0.
                            if (min > points[y].Y)
                            {
                                max = min;
                                min = points[y].Y;
                            }
                            else
                            {
                                // Values equal to the current minimum are ignored. Larger ones
                                // lower max only if they are below it. For example, 3.0, 3.0, 3.05
                                // gives min 3.0 and max 3.05.
                                if (min != points[y].Y)
                                {
                                    if (max > points[y].Y)
                                        max = points[y].Y;
                                }
                            }
                        }
                    }
                    // For the 3.0 and 3.05 example the gap is 0.05, which is below 0.0999 and is
                    // reported. A gap of 0.2 passes.
                    if (max - min < 0.0999f)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IndependentSectionFloorThicknessError", new string[] { THICKNESS_LIMIT.ToString() }),
                              extraction.IndependentSection.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                // Sections under a storey whose id starts with "CK_" get no thickness check.
                if (!IsParentAttic(extraction.IndependentSectionExtractions[i]))
                    Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns false whenever any link in the chain from storey extraction to id value is null.
        /// Only a present id starting with "CK_" returns true.
        /// </summary>
        private bool IsParentAttic(IndependentSectionExtraction extraction)
        {
            if (extraction.StoreyExtraction == null)
                return false;

            if (extraction.StoreyExtraction.Storey == null)
                return false;

            if (extraction.StoreyExtraction.Storey.Id == null)
                return false;

            if (extraction.StoreyExtraction.Storey.Id.Value == null)
                return false;

            return extraction.StoreyExtraction.Storey.Id.Value.StartsWith("CK_");
        }
    }
}

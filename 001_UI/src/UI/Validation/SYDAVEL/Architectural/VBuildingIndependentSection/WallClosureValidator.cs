/*
 * Checks that each independent section's LOD2 multi-surface has a flat surface at its highest Y
 * value. Sections under a storey whose id starts with "CK_" are skipped. So are sections whose
 * geometry is missing or not a MultiSurface. A first pass finds the highest Y and gives up
 * silently on any edge that changes Y while also moving in X or Z. A second pass looks for a
 * surface whose points all sit at that height, and reports an error if none does.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class WallClosureValidator : IValidator<IndependentSectionExtraction>,
                                               IValidator<CityModelExtraction>
    {
        public string Name { get { return "wallClosure"; } }

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            // The same "CK_" storey-id test as in the floor thickness check, done inline. HasValue
            // guards against an id with no value.
            if (extraction.StoreyExtraction != null &&
                extraction.StoreyExtraction.Storey != null &&
                extraction.StoreyExtraction.Storey.Id != null &&
                extraction.StoreyExtraction.Storey.Id.HasValue &&
                extraction.StoreyExtraction.Storey.Id.Value.StartsWith("CK_"))
                return;

            if (extraction.IndependentSection.Lod2Geometry != null && extraction.IndependentSection.Lod2Geometry.Element != null)
            {
                if (extraction.IndependentSection.Lod2Geometry.Element is MultiSurface)
                {
                    MultiSurface MultiSurface = extraction.IndependentSection.Lod2Geometry.Element as MultiSurface;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> wall = MultiSurface.SurfaceMembers.Elements;

                    // Starts at 0, so if every Y is negative, max stays 0 and no surface can match
                    // it below.
                    double max = 0;
                    for (int i = 0; i < wall.Count; i++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(wall[i].Element);

                        // Only consecutive point pairs are compared, so each surface's last point
                        // is never used as the first of a pair.
                        for (int y = 0; y < points.Count - 1; y++)
                        {
                            // An edge is allowed only if it keeps Y fixed or moves purely along Y.
                            // Any sloped edge ends the whole check with no output. For example,
                            // (0,0,0)→(1,1,0) returns at once.
                            if (points[y].Y != points[y + 1].Y && (points[y].X != points[y + 1].X || points[y].Z != points[y + 1].Z))
                            {
                                return;
                            }

                            // The highest Y is taken from every point except the last of each
                            // surface. For closed rings the last point repeats the first.
                            if (max < points[y].Y)
                                max = points[y].Y;
                        }
                    }

                    // Set only when a whole surface is read to its last point with every Y equal
                    // to max.
                    bool pointFound = false;
                    for (int i = 0; i < wall.Count; i++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(wall[i].Element);

                        for (int y = 0; y < points.Count; y++)
                        {
                            // The first point below max rules the surface out.
                            if (points[y].Y != max)
                            {
                                break;
                            }
                            // An empty point list never reaches this line, so an empty surface
                            // cannot count as the top.
                            if (y == points.Count - 1)
                                pointFound = true;
                        }
                        if (pointFound)
                        {
                            break;
                        }
                    }
                    // For a box with a flat top at Y=3, the top surface matches and nothing is
                    // reported. Without any surface lying entirely at the highest Y, the closure
                    // error is raised once.
                    if (!pointFound)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WallClosureError"), extraction.IndependentSection.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }
    }
}

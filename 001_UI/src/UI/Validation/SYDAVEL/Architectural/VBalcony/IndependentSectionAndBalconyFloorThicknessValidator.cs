/*
 * Checks that a balcony's floor and the floor of its independent section have the same thickness
 * within 0.001. The section thickness is the gap between the two lowest distinct Y values among
 * all points of its LOD2 multi-surface. The balcony thickness is the full Y spread of the points
 * on its FloorSurface boundaries. The model-level Validate sends only balconies that have an
 * independent section to the per-balcony Validate, and any mismatch is reported against the
 * section rather than the balcony.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class IndependentSectionAndBalconyFloorThicknessValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Largest accepted absolute difference between the two thickness values.
        /// </summary>
        private double TOLERANCE = 0.001;

        public string Name
        {
            get { return "independentSection/balconyFloorThickness"; }
        }

        public void Validate(BalconyExtraction balcony, IValidationOutput output)
        {
            // Both helpers read the section through IndependentSectionExtraction, so callers must
            // ensure that it and its section exist, as the model-level Validate does.
            double calculatedISThickness = CalculatedIndependentSectionFloorThickness(balcony);
            double calculatedBalconyThickness = CalculatedBalconyFloorThickness(balcony);
            // Example: section thickness 0.20 against balcony 0.2005 differs by 0.0005 and passes;
            // against 0.25 it differs by 0.05, which exceeds 0.001 and is reported.
            if (Math.Abs(calculatedISThickness - calculatedBalconyThickness) > TOLERANCE)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IndependentSectionAndBalconyFloorThicknessNotEqualsError"),
                    GeneralUtilities.AddIDText(balcony.IndependentSectionExtraction.IndependentSection));
            }
        }

        private double CalculatedIndependentSectionFloorThickness(BalconyExtraction balcony)
        {
            double isFloorHeight = 0;
            // A section without LOD2 geometry, or with geometry that is not a MultiSurface, yields
            // thickness 0.
            if (balcony.IndependentSectionExtraction.IndependentSection.Lod2Geometry != null
                && balcony.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element != null)
            {
                if (balcony.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element is MultiSurface)
                {
                    MultiSurface ms = balcony.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element as MultiSurface;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = ms.SurfaceMembers.Elements;
                    double lowestIPY = double.MaxValue;
                    // Both start at double.MaxValue. lowestIPY tracks the smallest Y and
                    // highestIPY the smallest Y that differs from it, so if every point shares one
                    // Y, highestIPY stays at double.MaxValue.
                    double highestIPY = double.MaxValue;
                    for (int i = 0; i < surfaceMembers.Count; i++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(surfaceMembers[i].Element);
                        for (int k = 0; k < points.Count; k++)
                        {
                            // A new minimum pushes the old minimum into second place. Example: for
                            // Y values 3, 0, 0.2 and 5, lowest becomes 3, then 0 with second 3,
                            // then second drops to 0.2, and 5 changes nothing, so the thickness is
                            // 0.2.
                            if (lowestIPY > points[k].Y)
                            {
                                highestIPY = lowestIPY;
                                lowestIPY = points[k].Y;
                            }
                            else if (lowestIPY != points[k].Y)
                            {
                                if (highestIPY > points[k].Y)
                                    highestIPY = points[k].Y;
                            }
                        }
                    }
                    isFloorHeight = highestIPY - lowestIPY;
                }
            }
            return isFloorHeight;
        }

        private double CalculatedBalconyFloorThickness(BalconyExtraction balcony)
        {
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = balcony.Balcony.BoundedBys.Elements;
            // highestBalconyY starts at 0 and only rises for positive Y, while lowestBalconyY
            // starts at double.MaxValue; with no floor points the result is 0 minus
            // double.MaxValue.
            double highestBalconyY = 0;
            double lowestBalconyY = double.MaxValue;
            double calculatedBalconyFloorThickness;
            if (boundedBys != null && boundedBys.Count != 0)
            {
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // Floor boundaries without a LOD2 multi-surface are skipped here instead of
                    // being dereferenced.
                    if (boundedBys[i].Element is FloorSurface && boundedBys[i].Element.Lod2MultiSurface != null
                        && boundedBys[i].Element.Lod2MultiSurface.Element != null)
                    {
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = boundedBys[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            List<Point3D> points = GeneralUtilities.GetPointsOfSurface(surfaceMembers[j].Element);
                            for (int k = 0; k < points.Count; k++)
                            {
                                if (highestBalconyY < points[k].Y) highestBalconyY = points[k].Y;
                                if (lowestBalconyY > points[k].Y) lowestBalconyY = points[k].Y;
                            }
                        }
                    }
                }
            }
            // The full spread over all floor points is used, unlike the section helper's
            // two-lowest-levels gap.
            calculatedBalconyFloorThickness = highestBalconyY - lowestBalconyY;
            return calculatedBalconyFloorThickness;
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                // Balconies without a section are filtered here because the per-balcony Validate
                // and both helpers dereference the section unconditionally.
                if (extraction.BalconyExtractions[i].IndependentSectionExtraction != null &&
                    extraction.BalconyExtractions[i].IndependentSectionExtraction.IndependentSection != null)
                {
                    Validate(extraction.BalconyExtractions[i], output);
                }
            }
        }
    }
}

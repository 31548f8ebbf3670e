/*
 * Checks that each balcony's floor is at least 0.090 thick, measuring thickness as the spread of Y
 * values over every point of the balcony's FloorSurface boundaries. The model-level Validate walks
 * all balcony extractions and skips those whose storey Id starts with "CK_". It passes the rest to
 * the per-balcony Validate, which writes at most one error per balcony.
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
public sealed class FloorThicknessValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
{
    /// <summary>
    /// Smallest accepted Y spread of the floor points; a value exactly at the limit passes because
    /// the comparison is strict.
    /// </summary>
    private const float THICKNESS_LIMIT = 0.090f;

    public string Name
    {
        get { return "floorThickness"; }
    }

    public void Validate(BalconyExtraction balcony, IValidationOutput output)
    {
        bool hasFloor = false;
        List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = balcony.Balcony.BoundedBys.Elements;
        // lowest starts at double.MaxValue so the first point always sets it, while highest starts
        // at 0 and only moves for points with Y above 0.
        double highest = 0;
        double lowest = double.MaxValue;
        if (boundedBys != null && boundedBys.Count != 0)
        {
            for (int i = 0; i < boundedBys.Count; i++)
            {
                if (boundedBys[i].Element is FloorSurface)
                {
                    // Points of all floor surfaces are pooled, so two separate floor surfaces at
                    // different heights are measured as one spread.
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = boundedBys[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                    for (int j = 0; j < surfaceMembers.Count; j++)
                    {
                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(surfaceMembers[j].Element);
                        for (int k = 0; k < points.Count; k++)
                        {
                            if (highest < points[k].Y) highest = points[k].Y;
                            if (lowest > points[k].Y) lowest = points[k].Y;
                        }
                    }
                    hasFloor = true;
                }
            }
        }
        // A balcony with no FloorSurface among its boundaries gets no output instead of being
        // measured against the starting values.
        if (!hasFloor) return;
        double thickness = highest - lowest;
        // Example: floor points at Y 3.00 and 3.05 give thickness 0.05, which is below 0.090, so
        // an error carrying the formatted thickness is written; points at 3.00 and 3.10 give 0.10
        // and pass.
        if (thickness < THICKNESS_LIMIT)
            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BalkonyFloorThickness", thickness.ToString()),
                GeneralUtilities.AddIDText(balcony.Balcony));
    }

    public void Validate(CityModelExtraction extraction, IValidationOutput output)
    {
        for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
        {
            if (!IsStoreyAttic(extraction.BalconyExtractions[i]))
            {
                Validate(extraction.BalconyExtractions[i], output);
            }
        }
    }

    private bool IsStoreyAttic(BalconyExtraction extraction)
    {
        // A missing link anywhere in the chain from extraction to storey Id counts as not
        // matching, so that balcony is still validated.
        if (extraction.IndependentSectionExtraction == null) return false;
        else if (extraction.IndependentSectionExtraction.StoreyExtraction == null) return false;
        else if (extraction.IndependentSectionExtraction.StoreyExtraction.Storey == null) return false;
        else if (extraction.IndependentSectionExtraction.StoreyExtraction.Storey.Id == null) return false;
        else if (extraction.IndependentSectionExtraction.StoreyExtraction.Storey.Id.Value == null) return false;
        else return extraction.IndependentSectionExtraction.StoreyExtraction.Storey.Id.Value.StartsWith("CK_");
    }

}
}

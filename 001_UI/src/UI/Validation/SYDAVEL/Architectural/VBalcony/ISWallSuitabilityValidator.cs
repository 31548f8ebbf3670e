/*
 * Compares the vertical reach of a balcony's LOD2 geometry with that of the independent section it
 * belongs to. An error is reported when the balcony extends more than 0.01 further in Y.
 * CheckAndLoadVariables must succeed first: it requires both geometries to be present and to be
 * MultiSurface, and it stores them in the two instance fields. The per-balcony Validate then
 * computes the Y extent of each geometry separately, as highest minus lowest Y over all
 * surface-member points, and compares them. The model-level Validate feeds every balcony
 * extraction through it.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
public sealed class ISWallSuitabilityValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
{
    /// <summary>
    /// Overwritten on each CheckAndLoadVariables call, so these hold the geometries of the most
    /// recently checked balcony and its section; one instance shared across calls carries them
    /// over.
    /// </summary>
    private MultiSurface ISMultiSurface;
    private MultiSurface BalkonyMultiSurface;

    public string Name
    {
        get { return "wallHeight"; }
    }

    public void Validate(BalconyExtraction balcony, IValidationOutput output)
    {
        #region Data Check
        // A balcony without usable geometry on either side is skipped with no output.
        if (!CheckAndLoadVariables(balcony))
        {
            return;
        }
        #endregion

        // Both default to 0 and are replaced by the Y extents computed below.
        double ISWallThickness = 0;
        double BalkonyWallThickness = 0;

        #region Check IS Wall Suitability
        // Find IS Wall thickness
        if (balcony.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element is MultiSurface)
        {
            // lowestY starts at double.MaxValue so the first point sets it; highestY starts at 0
            // and only rises for points above Y 0.
            double highestY = 0;
            double lowestY = double.MaxValue;

            MultiSurface ms = balcony.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element as MultiSurface;
            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = ms.SurfaceMembers.Elements;

            // All surface members are pooled, so the extent runs from the lowest point of any face
            // to the highest point of any face.
            for (int i = 0; i < surfaceMembers.Count; i++)
            {
                List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> points =
                    GeneralUtilities.GetPointsOfSurface(surfaceMembers[i].Element);
                for (int k = 0; k < points.Count; k++)
                {
                    if (highestY < points[k].Y)
                    {
                        highestY = points[k].Y;
                    }
                    if (lowestY > points[k].Y)
                    {
                        lowestY = points[k].Y;
                    }
                }
            }

            ISWallThickness = highestY - lowestY;
        }

        // Find Balcony Wall thickness
        if (balcony.Balcony.Lod2Geometry.Element is MultiSurface)
        {
            // Same extent computation as for the section, applied to the balcony's own
            // multi-surface.
            double highestY = 0;
            double lowestY = double.MaxValue;

            MultiSurface ms = balcony.Balcony.Lod2Geometry.Element as MultiSurface;
            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = ms.SurfaceMembers.Elements;

            for (int i = 0; i < surfaceMembers.Count; i++)
            {
                List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> points =
                    GeneralUtilities.GetPointsOfSurface(surfaceMembers[i].Element);
                for (int k = 0; k < points.Count; k++)
                {
                    if (highestY < points[k].Y)
                    {
                        highestY = points[k].Y;
                    }
                    if (lowestY > points[k].Y)
                    {
                        lowestY = points[k].Y;
                    }
                }
            }

            BalkonyWallThickness = highestY - lowestY;
        }

        // Only a balcony taller than its section is reported. Example: section points spanning Y 0
        // to 3.00 give 3.00, and balcony points spanning 0.20 to 3.25 give 3.05. The difference of
        // 0.05 exceeds 0.01, so an error is written. A balcony shorter than the section is never
        // reported.
        if (BalkonyWallThickness - ISWallThickness > 0.01)
        {
            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BalkonyWallHeightError"),
                GeneralUtilities.AddIDText(balcony.Balcony));
        }
        #endregion
    }

    public void Validate(CityModelExtraction extraction, IValidationOutput output)
    {
        for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
        {
            Validate(extraction.BalconyExtractions[i], output);
        }
    }

    /// <summary>
    /// Returns false at the first failed check. If the balcony geometry is a MultiSurface but the
    /// section's is not, BalkonyMultiSurface has already been replaced while ISMultiSurface keeps
    /// its previous value.
    /// </summary>
    private bool CheckAndLoadVariables(BalconyExtraction extraction)
    {
        if (extraction.Balcony.Lod2Geometry == null ||
           extraction.Balcony.Lod2Geometry.Element == null)
        {
            return false;
        }

        // The section side is checked link by link, since a balcony may have no independent
        // section extraction at all.
        if (extraction.IndependentSectionExtraction == null ||
            extraction.IndependentSectionExtraction.IndependentSection == null ||
            extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry == null ||
            extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element == null)
        {
            return false;
        }
        if (extraction.Balcony.Lod2Geometry.Element is MultiSurface)
        {
            BalkonyMultiSurface = extraction.Balcony.Lod2Geometry.Element as MultiSurface;
        }
        else
        {
            return false;
        }
        if (extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element is MultiSurface)
        {
            ISMultiSurface = extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element as MultiSurface;
        }
        else
        {
            return false;
        }
        return true;
    }
}
}

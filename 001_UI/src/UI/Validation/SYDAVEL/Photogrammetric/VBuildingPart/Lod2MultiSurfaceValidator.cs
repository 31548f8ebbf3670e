/*
 * Cross-checks the LoD2 geometry of a building part. Polygon ids listed in the part's
 * Lod2MultiSurface must match, both ways, the ids of polygons held inline in the LoD2
 * MultiSurfaces of its boundary surfaces. The method gathers the inline ids, then the member ids,
 * reporting unresolved member references, and then reports ids found on one side only. A local
 * flag records whether any error was written, and one success entry is written when none was. The
 * CityModelExtraction overload runs this for each building part in order, so each part gets its
 * own errors or its own success entry.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    /// <summary>
    /// Bina Bölüm geometrisinin geçerliliğini kontrol eden sınıf
    /// </summary>
    public sealed class Lod2MultiSurfaceValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Doğrulayıcının adını döndürür.
        /// </summary>
        public string Name => "lod2MultiSurface";

        /// <summary>
        /// Bina Bölüm geometrisinin geçerliliğini kontrol eden fonksiyon
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // The flag decides whether OutputSuccess is called at the end, so every branch that
            // writes an error has to set it.
            bool haveError = false;

            // A missing Lod2MultiSurface property or element gives one not-found error under Name,
            // and no comparison follows.
            if (extraction.BuildingPart.Lod2MultiSurface == null || extraction.BuildingPart.Lod2MultiSurface.Element == null)
            {
                haveError = true;
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else if (extraction.BuildingPart.Lod2MultiSurface.Element == null)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2MultiSurface"), 
                    GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else
            {
                // From here on the input needs BoundedBys, the member list and an Id on every
                // resolved polygon.
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys         = extraction.BuildingPart.BoundedBys.Elements;
                List<SingleInnerClassNodeProperty<AbstractSurface>> lod2MultiSurfaceElements   = extraction.BuildingPart.Lod2MultiSurface.Element.SurfaceMembers.Elements;

                // BoundedBys altındaki inline surfaceların idleri
                List<string> boundedBysPolygonIds = new List<string>();

                for (int loop = 0; loop < boundedBys.Count; loop++)
                {
                    if (boundedBys[loop].Element == null) //Bütün bölgeleri barındıran geometri
                        continue;

                    // Unlike the building version, a boundary surface without a LoD2 MultiSurface
                    // is passed over without an error and contributes no ids.
                    if (boundedBys[loop].Element.Lod2MultiSurface == null || boundedBys[loop].Element.Lod2MultiSurface.Element == null)
                        continue;

                    List<SingleInnerClassNodeProperty<AbstractSurface>> polygons = boundedBys[loop].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;

                    for (int poly = 0; poly < polygons.Count; poly++)
                    {
                        // Unresolved inline polygons are skipped, so they take part in no
                        // comparison.
                        if (polygons[poly].Element != null)
                            boundedBysPolygonIds.Add(polygons[poly].Element.Id.Value);
                    }
                }

                // BoundedBys altinda yer alan inline polygonlar ile local referanslı polygonlar aynı mı kontrolü
                List<string> lod2MultiSurfacePolygonIds = new List<string>();
                for (int loop = 0; loop < lod2MultiSurfaceElements.Count; loop++)
                {
                    // Polygon dolu ise ID'lerinden kontrol yapmak için ilgili listeye at
                    if (lod2MultiSurfaceElements[loop].Element == null)
                    {
                        // With no element there is no id, so the member's raw hRefId goes into the
                        // message.
                        haveError = true;
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundReference",
                            new string[] { lod2MultiSurfaceElements[loop].hRefId }),
                            GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                    else
                        lod2MultiSurfacePolygonIds.Add(lod2MultiSurfaceElements[loop].Element.Id.Value);
                }

                // Local referanslı olanların hepsi inline olanlar içinde aranıyor
                for (int loop1 = 0; loop1 < lod2MultiSurfacePolygonIds.Count; loop1++)
                    if (!boundedBysPolygonIds.Contains(lod2MultiSurfacePolygonIds[loop1]))
                    {
                        // For example, inline ids {A, B} and member ids {B, C} give
                        // LK_NotFoundReference for C here and
                        // LK_ReferencedPolygonNotFoundInLod2Geometry for A below. Each occurrence
                        // of a duplicated id is checked separately.
                        haveError = true;
                        output.OutputError(
                            LocalizationManager.GetLocalizedWordForKey("LK_NotFoundReference", new string[] { lod2MultiSurfacePolygonIds[loop1] })
                            , GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }

                // Inline olanların hepsi local referanslı olanlar içinde aranıyor
                for (int loop1 = 0; loop1 < boundedBysPolygonIds.Count; loop1++)
                    if (!lod2MultiSurfacePolygonIds.Contains(boundedBysPolygonIds[loop1]))
                    {
                        haveError = true;
                        output.OutputError(
                            LocalizationManager.GetLocalizedWordForKey("LK_ReferencedPolygonNotFoundInLod2Geometry", new string[] { boundedBysPolygonIds[loop1] })
                            , GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
            }

            // A part that produced any error gets no success line.
            if(!haveError)
                output.OutputSuccess();
        }

        /// <summary>
        /// Bina Bölüm geometrisinin geçerliliğini kontrol eden fonksiyon
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Parts are checked independently, so one part's errors do not suppress another part's
            // success entry.
            for (int loop = 0; loop < extraction.BuildingPartExtractions.Count; loop++)
            {
                Validate(extraction.BuildingPartExtractions[loop], output);
            }
        }
    }
}

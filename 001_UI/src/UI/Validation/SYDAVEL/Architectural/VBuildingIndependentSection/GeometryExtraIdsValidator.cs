/*
 * Checks the ID values inside an independent section's LOD2 MultiSurface geometry. The
 * multi-surface itself must carry no ID. Any polygon member whose ID contains an underscore must
 * have a GUID as the segment after its first underscore. Each failure is written to the output
 * together with the section's ID text. The city-model overload runs the per-section check over
 * every independent section extraction, so both entry points share one code path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /// <summary>
    /// Bağımsız bölüm planlarının içindeki model poligonlarında kullanılan ID değerleri doğru yazılmamıştır.
    /// </summary>
    public sealed class GeometryExtraIdsValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        #region IValidator3 Members

        public string Name => "geometryExtraIds";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            // Sections without LOD2 geometry, or whose geometry is not a MultiSurface, produce no
            // errors at all.
            if (extraction.IndependentSection.Lod2Geometry != null && extraction.IndependentSection.Lod2Geometry.Element != null)
            {
                MultiSurface multiSurface = extraction.IndependentSection.Lod2Geometry.Element as MultiSurface;             
                if (multiSurface == null)
                {
                    return;
                }
                // An ID on the container is reported, but the polygon checks below still run
                // afterwards.
                if (multiSurface.Id.HasValue)
                {
                    output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey(
                            "LK_ElementHasRedundantID",
                            multiSurface.GmlLocalName),
                        GeneralUtilities.AddIDText(extraction.IndependentSection));
                }
                if(multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null)
                {
                    return;
                }
                List<SingleInnerClassNodeProperty<AbstractSurface>> abstractSurfaceElements = multiSurface.SurfaceMembers.Elements;
                for (int i = 0; i < abstractSurfaceElements.Count; i++)
                {
                    if (abstractSurfaceElements[i] != null && abstractSurfaceElements[i].Element != null)
                    {
                        Polygon polygon = abstractSurfaceElements[i].Element as Polygon;
                        // Polygons without an ID, or with an ID that has no underscore, are not
                        // checked; only underscore-bearing IDs go on to the GUID test.
                        if (polygon != null && polygon.Id.HasValue && polygon.Id.Value.Contains("_"))
                        {
                            ValidateGUID(extraction.IndependentSection, polygon.Id.Value, output);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests only the text between the first and second underscore, or to the end if there is
        /// no second one. A prefix, an underscore and a standard GUID passes, while "P_12" or
        /// "P__x" (empty segment) is reported. The caller's underscore check guarantees that index
        /// 1 exists.
        /// </summary>
        private void ValidateGUID(GenericCityObject independentSection, string guidCandidate, IValidationOutput output)
        {
            Guid guidParsed;

            if (!Guid.TryParse(guidCandidate.Split('_')[1], out guidParsed))
            {

                output.OutputError(
                    GeneralErrors.NotValidMessage("GUID"),
                    GeneralUtilities.AddIDText(independentSection));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }

        #endregion
    }
}

/*
 * Flags identifiers on storey geometry that are redundant or malformed. An id on the multi-surface
 * itself is reported as redundant. Each polygon member whose id contains an underscore must have a
 * parseable GUID after its first underscore, which the ValidateGUID helper checks. The city-model
 * overload runs the storey check for each storey extraction.
 */
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class GeometryExtraIdsValidator : IValidator<StoreyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "geometryExtraIds";

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            if(extraction.Storey.Geometry != null && extraction.Storey.Geometry.Element is MultiSurface)
            {
                MultiSurface multiSurface = extraction.Storey.Geometry.Element as MultiSurface;
                // The redundant-id error is raised before the surface members are examined, so it
                // appears even when the member list is missing.
                if(multiSurface.Id.HasValue)
                {
                    output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", multiSurface.GmlLocalName),
                        UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Storey)
                        );
                }

                if (multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null)
                    return;

                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
                for(int i = 0; i < surfaceMembers.Count; i++)
                {
                    if (surfaceMembers[i] != null && surfaceMembers[i].Element != null)
                    {
                        Polygon poly = surfaceMembers[i].Element as Polygon;
                        // Polygon ids without an underscore are not checked at all. Members that
                        // are not Polygon fail the cast and are skipped.
                        if(poly != null && poly.Id.HasValue && poly.Id.Value.Contains("_"))
                        {
                            ValidateGUID(extraction.Storey, poly.Id.Value, output);
                        }
                    }
                }

                
            }
        }

        private void ValidateGUID(CityObjectGroup storey, string guidCandidate, IValidationOutput output)
        {
            Guid tmp;
            // Split('_')[1] is the text between the first and second underscore. For an id shaped
            // prefix_X_suffix, only X is parsed. An id whose only underscore is its last character
            // yields an empty string, which fails. The error names the storey, not the polygon.
            if (!Guid.TryParse(guidCandidate.Split('_')[1], out tmp))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"),
                    UI.Validation.Utility.GeneralUtilities.AddIDText(storey));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);

        }
    }
}

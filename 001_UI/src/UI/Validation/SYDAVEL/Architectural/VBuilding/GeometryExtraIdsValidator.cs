/*
 * Reports redundant IDs on a building's boundary surfaces and on their LOD2 multi-surfaces, and
 * checks the GUID part of polygon IDs that contain an underscore. The city-model overload only
 * forwards the building extraction, so both entry points produce the same output.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class GeometryExtraIdsValidator : IValidator<BuildingExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validation.
        /// </summary>
        /// <value>The name of the validation.</value>
        public string Name
        {
            get
            {
                return "geometrySuitability";
            }
        }

        /// <summary>
        /// Validates the identifiers of the building's boundary surfaces.
        /// </summary>
        /// <param name="extraction">The building extraction.</param>
        /// <param name="output">The output.</param>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.BoundedBys != null && extraction.Building.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Building.BoundedBys.Elements;
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // Null boundary surfaces are skipped; each present one that carries an ID
                    // yields an error, and its multi-surface is checked the same way.
                    if (boundedBys[i].Element == null) continue;
                    if (boundedBys[i].Element.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", boundedBys[i].Element.GmlLocalName), extraction.Building.AddIDText());
                    }
                    // Surfaces without LOD2 geometry stop here, after their own ID check.
                    if (boundedBys[i].Element.Lod2MultiSurface == null || boundedBys[i].Element.Lod2MultiSurface.Element == null)
                        continue;
                    MultiSurface presMultiSurface = boundedBys[i].Element.Lod2MultiSurface.Element;
                    if (presMultiSurface.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", presMultiSurface.GmlLocalName), extraction.Building.AddIDText());
                    }
                    if (presMultiSurface.SurfaceMembers == null || presMultiSurface.SurfaceMembers.Elements == null)
                        continue;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> listOfPolys = presMultiSurface.SurfaceMembers.Elements;
                    for (int j = 0; j < listOfPolys.Count; j++)
                    {
                        if (listOfPolys[j] != null && listOfPolys[j].Element != null)
                        {
                            Polygon poly = listOfPolys[j].Element as Polygon;
                            // Only polygon IDs containing an underscore are checked; IDs without
                            // one, and members that are not polygons, pass without error.
                            if (poly != null && poly.Id.HasValue && poly.Id.Value.Contains("_"))
                                ValidateGUID(extraction.Building, poly.Id.Value, output);
                        }
                    }
                }
            }
        }

        private void ValidateGUID(Building building, string guidCandidate, IValidationOutput output)
        {
            Guid guid;
            // Only the segment between the first and second underscore is parsed, so "a_b_c"
            // checks "b"; a trailing part such as "12" fails to parse and yields a not-valid-GUID
            // error.
            if (!Guid.TryParse(guidCandidate.Split('_')[1], out guid))
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), building.AddIDText());
        }

        /// <summary>
        /// Forwards to the building-level check and sets no extra state.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}

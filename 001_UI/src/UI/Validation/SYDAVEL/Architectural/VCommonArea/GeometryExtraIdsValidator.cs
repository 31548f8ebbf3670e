/*
 * Reports gml identifiers that a common-area room's boundary geometry should not carry: an ID on a
 * boundary surface or on its LoD2 multi-surface is flagged as redundant. Polygons are handled
 * differently: their IDs are allowed, but when one contains an underscore the part after it must
 * parse as a GUID. The CityModelExtraction overload runs this for every common-area extraction,
 * and all errors are tagged with the room's ID text.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class GeometryExtraIdsValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "geometryExtraIds";

        public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.BoundedBys != null && extraction.Room.BoundedBys.Elements != null)
            {
                var elements = extraction.Room.BoundedBys.Elements;
                for (int i = 0; i < elements.Count; i++)
                {
                    if (elements[i].Element == null)
                        continue;
                        
                    // Any ID on the boundary surface itself is reported, whatever its value.
                    if (elements[i].Element.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", elements[i].Element.GmlLocalName), GeneralUtilities.AddIDText(extraction.Room));
                    }
                    
                    if (elements[i].Element.Lod2MultiSurface != null && elements[i].Element.Lod2MultiSurface.Element != null)
                    {
                        MultiSurface multiSurface = elements[i].Element.Lod2MultiSurface.Element;
                        if (multiSurface.Id.HasValue)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", multiSurface.GmlLocalName), GeneralUtilities.AddIDText(extraction.Room));
                        }
                        
                        // Only polygon members are inspected. For other surface kinds in the list
                        // the cast gives null, and they are skipped.
                        if (multiSurface.SurfaceMembers != null && multiSurface.SurfaceMembers.Elements != null)
                        {
                            var elementss = multiSurface.SurfaceMembers.Elements;
                            for (int j = 0; j < elementss.Count; j++)
                            {
                                if (elementss[j] != null && elementss[j].Element != null)
                                {
                                    Polygon polygon = elementss[j].Element as Polygon;
									// A polygon ID without an underscore passes unchecked, and no
									// polygon ID is ever reported as redundant.
									if (polygon != null && polygon.Id.HasValue && polygon.Id.Value.Contains("_"))
									{
										ValidateGUID(extraction.Room, polygon.Id.Value, output);
										
									}                                     
                                }
                            }
                        }
                    }
                }
            }
        }
		
		        /// <summary>
		        /// Split('_')[1] takes the text between the first and second underscore, so for
		        /// "PL_abc_def" only "abc" is tested. The caller's underscore check makes index 1
		        /// always exist. For "PL_123" the parse of "123" fails and a not-valid GUID error
		        /// is written.
		        /// </summary>
		        private void ValidateGUID(Room room, string guidCandidate, IValidationOutput output)
        {
            if (!System.Guid.TryParse(guidCandidate.Split('_')[1], out _))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(room));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}

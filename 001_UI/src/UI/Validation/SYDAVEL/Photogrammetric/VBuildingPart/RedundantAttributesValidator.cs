/*
 * Reports generic attributes on building parts whose names are not in the field's name list. It
 * checks the string, integer, double and date attribute collections in turn. The city-model
 * overload runs the per-part check for every building part extraction. Errors carry the part's raw
 * gml ID value rather than the ID text built by GeneralUtilities.
 */
using System;
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class RedundantAttributesValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Only names in this list pass. Every other attribute name in any of the four collections
        /// is reported once per occurrence.
        /// </summary>
        private List<String> attributeNames = new List<string> { "roofProjectionArea" };

        public string Name
        {
            get { return "RedundantAttributes"; }
        }

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // The four collections are checked in this fixed order, which sets the order of the
            // messages.
            CheckAttributes(extraction.BuildingPart.StringAttributes.Values, output, extraction.BuildingPart.Id.Value);
            CheckAttributes(extraction.BuildingPart.IntAttributes.Values, output, extraction.BuildingPart.Id.Value);
            CheckAttributes(extraction.BuildingPart.DoubleAttributes.Values, output, extraction.BuildingPart.Id.Value);
            CheckAttributes(extraction.BuildingPart.DateAttributes.Values, output, extraction.BuildingPart.Id.Value);
        }

        /// <summary>
        /// Being generic lets one loop serve all four attribute lists. The name comparison uses
        /// List.Contains with ordinary string equality, so it is exact and case-sensitive.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (!this.attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name),
                        featureID);
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
                this.Validate(extraction.BuildingPartExtractions[i], output);
        }
    }
}

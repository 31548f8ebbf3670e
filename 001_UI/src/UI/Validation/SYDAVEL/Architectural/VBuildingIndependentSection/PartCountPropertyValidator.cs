/*
 * Checks that each independent section's partCount property equals the number of interior rooms in
 * its building that point back to it. The count is rebuilt for every section by scanning all of
 * the building's interior rooms, so the work grows with sections times rooms. The city-model
 * overload runs the section check for every section in order.
 */
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class PartCountPropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "partCount";
            }
        }
        public void Validate(IndependentSectionExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.ProjectProperties.PartCount == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                // Only a single value is compared; with more than one value a duplicate error is
                // reported and no count is made.
                var value = extraction.ProjectProperties.PartCount[0];

                if (extraction.ProjectProperties.PartCount.Length != 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                }
                else
                {
                    int extractedPartCount = 0;
                    for (int i = 0; i < extraction.BuildingExtraction.Building.InteriorRooms.Elements.Count; i++)
                    {
                        var elem = extraction.BuildingExtraction.Building.InteriorRooms.Elements[i].Element;
                        // Rooms whose ID starts with OA_ are never counted, whatever they
                        // reference.
                        if (elem.Id.Value.StartsWith("OA_"))
                        {
                            continue;
                        }

                        // A room counts only when it has exactly one
                        // independentSectionObjectReference and its value equals this section's
                        // ID; rooms with none or with several are skipped.
                        var references = GeneralUtilities.FilterByName<Gml.StringAttribute>(elem.StringAttributes, "independentSectionObjectReference");
                        if (references != null && references.Count == 1)
                        {
                            if (references[0].Value == extraction.IndependentSection.Id.Value)
                            {
                                extractedPartCount++;
                            }
                        }
                    }

                    // Example: partCount 3 with two matching rooms gives an error carrying 3 and
                    // 2.
                    if (value != extractedPartCount)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PartCountError", value.ToString(), extractedPartCount.ToString()), extraction.IndependentSection.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}

/*
 * Checks the terrace's independentSectionObjectReference project property. It must be present and
 * hold exactly one value, and unless that value is -1 it must equal the gml id of some city object
 * member of the model. The city-model overload runs this check for each terrace.
 */
using UI.Validation.Core;
using UI.List;
using Gml;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using ProjNet.CoordinateSystems;


namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class IndependentSectionObjectReferencePropertyValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "independentSectionObjectReference";} }

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.IndependentSectionObjectReference == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Terrace.AddIDText());
                return;
            }
            else
            {
                string referencedId = extraction.ProjectProperties.IndependentSectionObjectReference[0];
                // More than one value is reported as a duplicate, and the reference itself is then
                // not looked up.
                if (extraction.ProjectProperties.IndependentSectionObjectReference.Length != 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Terrace.AddIDText());
                }
                else
                {
                    // The value -1 skips the lookup entirely, so it passes without any matching
                    // object.
                    if (referencedId != "-1")
                    {
                        bool found = false;
                        // Linear scan over all city object members that stops at the first id
                        // match. Members with a null element are skipped, and ids are compared by
                        // exact, case-sensitive string equality.
                        for(int i=0; !found && i<extraction.Model.CityObjectMembers.Elements.Count; i++)
                        {
                            if (extraction.Model.CityObjectMembers.Elements[i].Element != null)
                                if (extraction.Model.CityObjectMembers.Elements[i].Element.Id.Value == referencedId)
                                {
                                    found = true;
                                }
                        }
                        if (!found)
                        {
                            output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_ReferencedISNotFound"), extraction.Terrace.AddIDText());
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}

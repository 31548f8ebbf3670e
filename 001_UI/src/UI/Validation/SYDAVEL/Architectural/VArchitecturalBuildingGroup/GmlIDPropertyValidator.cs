/*
 * Validates the group's id. It must be present and start with a fixed prefix, and the segment
 * after the first underscore must parse as a GUID. The extraction overload forwards the
 * extraction's group.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VArchitecturalBuildingGroup
{
    public sealed class GmlIDPropertyValidator : IValidator<Gml.CityObjectGroup>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "id"; } }
    

        public void Validate(Gml.CityObjectGroup group, IValidationOutput output)
        {
            if(Object.ReferenceEquals(group.Id.Value, null))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), group.AddIDText());
            }
            else if(!group.Id.Value.StartsWith("MBG_"))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDInitialError","MBG_"), group.AddIDText());
            }
            else
            {
                string id = group.Id.Value;
                // The prefix check guarantees that index 1 exists. Only the text between the first
                // and second underscore is tested, so "MBG_x_y" tests "x". Guid.TryParse accepts
                // the standard formats, with or without hyphens or braces.
                string guid = id.Split('_')[1];
                System.Guid _guid;
                if(!System.Guid.TryParse(guid, out _guid))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), group.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.ArchitecturalBuildingGroup, output);
        }
    }
}

/*
 * Checks that the group's class value is present and equals a fixed expected value. A missing
 * value gets a not-found error and any other value gets a not-valid error, both tagged with the
 * group's id text. The extraction overload only forwards the group it carries.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VArchitecturalBuildingGroup
{
    public sealed class ClassPropertyValidator : IValidator<Gml.CityObjectGroup>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "class"; } }
        private string classValue = "MimariBinaGrup";

        public void Validate(Gml.CityObjectGroup group, IValidationOutput output)
        {
            if (Object.ReferenceEquals(group.Class.Value, null))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), group.AddIDText());
            }
            else if (group.Class.Value != classValue)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue , group.Class.Value), group.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.ArchitecturalBuildingGroup, output);
        }
    }
}

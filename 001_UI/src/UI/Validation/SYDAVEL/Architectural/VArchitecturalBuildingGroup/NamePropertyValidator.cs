/*
 * Validates the group's first name. It must be non-blank and start with a fixed prefix. When the
 * project has construction ids, the name segment after the prefix must equal the first
 * construction id. The extraction overload stores the building extraction before delegating, so
 * the group overload needs that call first.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VArchitecturalBuildingGroup
{
    public sealed class NamePropertyValidator : IValidator<Gml.CityObjectGroup>, IValidator<CityModelExtraction>
    {
        private BuildingExtraction buildingExtraction;
        private string namePrefix = "Mimari Bina Grup_";
        public string Name { get { return "name"; } }

        public void Validate(Gml.CityObjectGroup group, IValidationOutput output)
        {
            // Short-circuit order matters: null names, an empty value list, and a blank first
            // value each stop the check before the next test could throw.
            if (Object.ReferenceEquals(group.Names, null) || group.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(group.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), group.AddIDText());
            }
            else
            {
                var name = group.Names.Values[0];
                if (!name.StartsWith(namePrefix))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", group.Names.Values[0], namePrefix + "{constructionID}"), group.AddIDText());
                }
                else
                {
                    // A null ConstructionID array skips the id comparison, so only the prefix is
                    // enforced.
                    if (buildingExtraction.ProjectProperties.ConstructionID != null)
                    {
                        var constructionId = buildingExtraction.ProjectProperties.ConstructionID[0];
                        // The prefix ends with its only underscore, so index 1 is the text after
                        // the prefix up to any next underscore: "Mimari Bina Grup_123" yields
                        // "123", which must equal the first construction id exactly.
                        if (constructionId != name.Split('_')[1])
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", group.Names.Values[0], namePrefix + constructionId), group.AddIDText());
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            buildingExtraction = extraction.BuildingExtraction;
            Validate(extraction.ArchitecturalBuildingGroup, output);
        }
    }
}

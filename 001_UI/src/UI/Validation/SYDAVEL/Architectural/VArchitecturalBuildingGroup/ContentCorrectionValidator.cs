/*
 * Cross-checks the architectural building group's members against the storeys, independent
 * sections and building taken from the extraction, in both directions. The extraction overload
 * must run first, because it fills the three fields that the group overload reads. Each direction
 * reports one error per missing item, and success is reported only when no check failed. The
 * fields persist on the instance between calls and are overwritten on each extraction-based run.
 */
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VArchitecturalBuildingGroup
{
    public sealed class ContentCorrectionValidator : IValidator<Gml.CityObjectGroup>,IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Set only by the extraction overload; used alone on a fresh instance, the group overload
        /// would dereference null here.
        /// </summary>
        private List<StoreyExtraction> storeyExtractions;
        private List<IndependentSectionExtraction> independentSectionsExtractions;
        private Gml.Building building;
        public string Name { get { return "architecturalBuildingGroup"; } }

        public void Validate(Gml.CityObjectGroup architecturalBuildingGroup, IValidationOutput output)
        {
            bool isAnyError = false;
            var members = architecturalBuildingGroup.GroupMembers.Elements;
            // Removes members whose element is null, in place, so the group's own member list is
            // changed. Walking backward keeps RemoveAt from shifting entries not yet visited: for
            // [A, null, B], index 2 keeps B, index 1 is removed, and index 0 keeps A. Later loops
            // can then read Element.Id without null checks.
            for (int i = members.Count - 1; i >= 0; i--)
            {
                if(members[i].Element == null)
                {
                    members.RemoveAt(i);
                }
            }

            bool isFound = false;
            // Every storey id must match some member id; this is a linear search per storey, so
            // cost grows as storeys times members.
            for (int i = 0; i < storeyExtractions.Count; i++)
            {
                isFound = false;
                var storeyId = storeyExtractions[i].Storey.Id.Value;
                for (int j = 0; j < members.Count; j++)
                {
                    if (storeyId == members[j].Element.Id.Value)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    isAnyError = true;
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyNotInBuildingGroup", storeyId), architecturalBuildingGroup.AddIDText());
                }
            }

            for (int i = 0; i < independentSectionsExtractions.Count; i++)
            {
                isFound = false;
                // Extractions without an independent section are skipped here and again in the
                // reverse check below, so they never cause an error.
                if (independentSectionsExtractions[i].IndependentSection == null)
                    continue;

                var isId = independentSectionsExtractions[i].IndependentSection.Id.Value;

                for (int j = 0; j < members.Count; j++)
                {
                    if (isId == members[j].Element.Id.Value)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    isAnyError = true;
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISNotInBuildingGroup", isId), architecturalBuildingGroup.AddIDText());

                }

            }

            // The single building must itself be listed among the group's members.
            isFound = false;
            for (int j = 0; j < members.Count; j++)
            {
                if (building.Id.Value == members[j].Element.Id.Value)
                {
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                isAnyError = true;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BuildingNotInBuildingGroup", building.Id.Value), architecturalBuildingGroup.AddIDText());

            }


            // Reverse direction: every remaining member must match a storey, an independent
            // section or the building. These are tried in that order, and each later search runs
            // only if the earlier ones failed.
            for (int i = 0; i < members.Count; i++)
            {
                isFound = false;

                var memberId = members[i].Element.Id.Value;
                for (int j = 0; j < storeyExtractions.Count; j++)
                {
                    if (storeyExtractions[j].Storey.Id.Value == memberId)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    for (int j = 0; j < independentSectionsExtractions.Count; j++)
                    {
                        if (independentSectionsExtractions[j].IndependentSection == null)
                            continue;

                        if (independentSectionsExtractions[j].IndependentSection.Id.Value == memberId)
                        {
                            isFound = true;
                            break;
                        }
                    }
                }
                if (!isFound)
                {
                    if (building.Id.Value == memberId)
                    {
                        isFound = true;
                    }
                }
                if (!isFound)
                {
                    isAnyError = true;
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GroupMemberNotFound", building.Id.Value), architecturalBuildingGroup.AddIDText());

                }

            }

            // Set by any of the four checks above, so one success is emitted only for a fully
            // consistent group.
            if (!isAnyError)
            {
                output.OutputSuccess();
            }


        }


        /// <summary>
        /// The fields must be assigned before delegating, because the group overload depends on
        /// them.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            storeyExtractions = extraction.StoreyExtractions;
            independentSectionsExtractions = extraction.IndependentSectionExtractions;
            building = extraction.BuildingExtraction.Building;
            Validate(extraction.ArchitecturalBuildingGroup, output);
        }
    }
}

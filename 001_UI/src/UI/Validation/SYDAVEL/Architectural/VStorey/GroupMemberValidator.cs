/*
 * Checks each storey's group members against the city model. The member count must match the first
 * project independent section count, and each member id must equal the id of some independent
 * section extraction. The city-model overload stores those extractions in a field and then runs
 * the storey overload for every storey, so the storey checks depend on that field being set first.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class GroupMemberValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "groupMember";
            }
        }

        /// <summary>
        /// Assigned only by the city-model overload and null until then. The lookup loop below
        /// reads it, so storey validation must come after that assignment.
        /// </summary>
        List<IndependentSectionExtraction> independentSections;

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            CityObjectGroup feature = extraction.Storey;

            // A storey with no group members raises no error here and skips both the count check
            // and the lookup.
            if (feature.GroupMembers == null || feature.GroupMembers.Elements == null || feature.GroupMembers.Elements.Count == 0)
            {
                return;
            }
            else
            {
                long[] iscount = extraction.ProjectProperties.IndependentSectionCount;
                if (iscount != null && iscount.Length != 0)
                {
                    // Counts every member, including those whose Element is null, which the loop
                    // below skips. For example, three members against a project count of 2 gives
                    // one error.
                    int actualISCount = feature.GroupMembers.Elements.Count;
                    if (actualISCount != iscount[0])
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GroupMemberISCountNotSuit"), GeneralUtilities.AddIDText(feature));
                    }
                }

                for (int i = 0; i < feature.GroupMembers.Elements.Count; i++)
                {
                    if (feature.GroupMembers.Elements[i].Element == null)
                    {
                        continue;
                    }
                    else
                    {
                        string groupMemberId = feature.GroupMembers.Elements[i].Element.Id.Value;

                        bool found = false;
                        // A linear scan with exact string comparison of ids. The first match ends
                        // the search, so duplicate section ids cause no extra output.
                        for (int j = 0; j < independentSections.Count; j++)
                        {
                            if (groupMemberId == independentSections[j].IndependentSection.Id.Value)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyGroupMemberNotFoundInGml", groupMemberId), GeneralUtilities.AddIDText(feature));
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {

            independentSections = extraction.IndependentSectionExtractions;
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }

}

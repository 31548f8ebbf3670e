/*
 * Reports each independent section that no window belongs to. The city-model overload first runs
 * the per-window overload on every window, which records the id of the window's owning independent
 * section in a shared set. Only then does it compare each independent section's id with that set.
 * On its own, the per-window overload outputs nothing.
 */
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class ISWindowCountValidator : IValidator<CityModelExtraction>, IValidator<WindowExtraction>
    {
        public string Name
        {
            get
            {
                return "iSWindowCount";
            }
        }

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            if (extraction.IndependentSectionOfParent != null)
            {
                if (extraction.IndependentSectionOfParent.Id.HasValue)
                {
                    // Windows without an owning section, or whose section has no id, add nothing.
                    IDofOwnerIndependentSections.Add(extraction.IndependentSectionOfParent.Id.Value);
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
            {
                Validate(extraction.WindowExtractions[i], output);
            }

            CompareISIds(extraction.IndependentSectionExtractions, output);
        }

        private void CompareISIds(List<IndependentSectionExtraction> extractions, IValidationOutput output)
        {
            for (int i = 0; i < extractions.Count; i++)
            {
                if (extractions[i] != null)
                {
                    if (extractions[i].IndependentSection.Id.HasValue)
                    {
                        var id = extractions[i].IndependentSection.Id.Value;
                        if (!IDofOwnerIndependentSections.Contains(id))
                        {
                            // The section id itself is passed where other validators pass an id
                            // text.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISWindowExistence"), id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The set is never cleared, so ids recorded in earlier runs of the same instance still
        /// count.
        /// </summary>
        readonly HashSet<string> IDofOwnerIndependentSections = new HashSet<string>();
    }
}

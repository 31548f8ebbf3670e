/*
 * Reports independent section parts that own no door, and independent sections that own no door
 * with usage code 1003. This runs in two phases. First, the per-door Validate records the owning
 * part's room ID for each door. When a door's first usage code is 1003, it also records the ID of
 * the part's independent section. Second, CompareISPIds and CompareISIds go over all parts and
 * sections and report each ID missing from the matching set. The per-door overload writes no
 * output itself.
 */
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class DoorCountValidator : IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "iSPDoorCount"; }
        }

        /// <summary>
        /// Both sets are filled only by the per-door Validate and read only by the two compare
        /// methods. Because they are sets, many doors in one part or section count once.
        /// </summary>
        private readonly HashSet<string> IDofOwnerIndependentSectionParts = new HashSet<string>();
        private readonly HashSet<string> DoorFoundISExtractions = new HashSet<string>();

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            if (extraction.Parent is IndependentSectionPartExtraction)
            {
                IndependentSectionPartExtraction iExtractiom = extraction.Parent as IndependentSectionPartExtraction;
                
                // Any door counts toward its part here, whatever its usage code.
                if (iExtractiom.Room != null && iExtractiom.Room.Id.HasValue)
                {
                     IDofOwnerIndependentSectionParts.Add(iExtractiom.Room.Id.Value);
                }                

                if (extraction.ProjectProperties.DoorUsage.Length != 0) 
                {
                    // Only a first usage code of 1003 marks the section as having a door. A door
                    // with an empty usage array is not counted.
                    if (extraction.ProjectProperties.DoorUsage[0] == 1003L)
                    {
                        if (iExtractiom.IndependentSectionExtraction != null)
                        {
                            if (iExtractiom.IndependentSectionExtraction.IndependentSection.Id.HasValue)
                            {
                                DoorFoundISExtractions.Add(iExtractiom.IndependentSectionExtraction.IndependentSection.Id.Value);
                            }
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.DoorExtractions.Count; i++)
                Validate(extraction.DoorExtractions[i], output);

            // The per-door loop above must finish before these comparisons, since they read the
            // sets it fills.
            CompareISPIds(extraction.IndependentSectionPartExtractions, output);
            CompareISIds(extraction.IndependentSectionExtractions, output);
        }
        
        private void CompareISIds(List<IndependentSectionExtraction> extractions, IValidationOutput output)
        {
            for (int i = 0; i < extractions.Count; i++)
            {
                // Null entries and entries without an ID are skipped without an error. The error
                // carries the raw ID rather than the AddIDText form.
                if (extractions[i] != null)
                {
                    string val;
                    if (extractions[i].IndependentSection.Id.HasValue)
                    {
                        val = extractions[i].IndependentSection.Id.Value;
                        if (!DoorFoundISExtractions.Contains(val))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISDoorExistence"), val);
                        }
                    }       
                }
            }
        }

        private void CompareISPIds(List<IndependentSectionPartExtraction> extractions, IValidationOutput output)
        {
            for (int i = 0; i < extractions.Count; i++)
            {
                // Null parts and parts whose room has no ID are skipped. Every other part ID not
                // seen in the per-door pass is reported.
                if (extractions[i] != null)
                {
                    string val;
                    if (extractions[i].Room.Id.HasValue)
                    {
                        val = extractions[i].Room.Id.Value;
                        if (!IDofOwnerIndependentSectionParts.Contains(val))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISPDoorExistence"), val);
                        }
                    }    
                }
            }
        }
    }
}

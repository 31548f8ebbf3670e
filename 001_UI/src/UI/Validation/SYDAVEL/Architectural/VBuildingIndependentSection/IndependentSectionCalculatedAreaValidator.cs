/*
 * Checks each independent section's entered calculated area against two derived figures. It first
 * checks that the value exists, is single and is not NaN. It then gathers the building's interior
 * rooms that reference this section, using the shared rooms field, and reports an error if their
 * summed calculatedArea exceeds the entered value. Last, it compares the entered value with the
 * gross area the section computes for itself and reports a gap of more than ten percent.
 */
using System;
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /* 
     * RULE: Bir Bağımsız Bölüme ilişkin mekanlar üzerine işlenen “Katlar Alanı Toplamı” (calculatedArea) alanı, Bağımsız Bölüm özniteliklerinde girilen “Hesaplanan Alan” değerinden büyük olursa hata üretilecektir. 
     * NOTE: Bu kural, sadece bağımsız bölüm girilen binalara uygulanacaktır.  
     * **RULE: Bağımsız Bölüm alanının hesaplanan ve girilen alan değerlerine göre katimatrahtan küçük olması hatadır. 
     * */
    public sealed class IndependentSectionCalculatedAreaValidator : 
        IValidator<IndependentSectionExtraction>,
        IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Refilled by CheckAndLoadVariables for every section, so between calls it holds only the
        /// rooms of the section validated last.
        /// </summary>
        List<Room> rooms = new List<Room>();

        public string Name => "independentSectionCalculatedArea";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.IndependentSectionCalculatedArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            // Read before the count check; the duplicate case below reports and returns before
            // this value is used.
            double calculated = extraction.ProjectProperties.IndependentSectionCalculatedArea[0];
            if (extraction.ProjectProperties.IndependentSectionCalculatedArea.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (double.IsNaN(calculated))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            // Without a building, without interior rooms, or without any room that points at this
            // section, both area comparisons below are skipped.
            if (!CheckAndLoadVariables(extraction))
            {
                return;
            }

            // Rooms without a calculatedArea attribute add nothing; only the first value of each
            // room is used.
            double totalCalculatedArea = 0;
            for (int i = 0; i < rooms.Count; i++)
            {
                List<DoubleAttribute> calculatedAreaAttributes = rooms[i].DoubleAttributes.FilterByName<DoubleAttribute>("calculatedArea");
                if (calculatedAreaAttributes != null && calculatedAreaAttributes.Count > 0)
                {
                    totalCalculatedArea += calculatedAreaAttributes[0].Value;
                }
            }

            // Example: rooms of 40 and 35 sum to 75; an entered area of 70 is reported, and an
            // entered area of 75 or more passes.
            if(totalCalculatedArea > calculated)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISCalculatedAreaError", calculated.ToString(), totalCalculatedArea.ToString()), extraction.IndependentSection.AddIDText());
            }

            double ISGrossArea = extraction.IndependentSection.CalculateISGrossArea();

            // A result of -1 is treated as "no gross area" and ends validation without a further
            // error.
            if (ISGrossArea == -1)
            {
                return;
            }

            // The tolerance is ten percent of the computed gross area. Example: gross 100 and
            // entered 85 differ by 15, which is more than 10, so an error; entered 92 differs by 8
            // and passes.
            if (Math.Abs(ISGrossArea - calculated) > ISGrossArea * 0.1) 
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GrossAreaError", calculated.ToString(), ISGrossArea.ToString()), extraction.IndependentSection.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns false when there is nothing to compare; otherwise loads into rooms every
        /// interior room whose first independentSectionObjectReference value equals this section's
        /// Id value. Rooms without that attribute or with a null first entry are skipped.
        /// </summary>
        private bool CheckAndLoadVariables(IndependentSectionExtraction extraction)
        {
            if (extraction.BuildingExtraction == null || extraction.BuildingExtraction.Building == null)
            {
                return false;
            }

            if (extraction.BuildingExtraction.Building.InteriorRooms.Elements.Count == 0)
            {
                return false;
            }

            // Cleared only after the early returns; when one of them fires, rooms is left from an
            // earlier call, but the caller then returns without reading it.
            rooms.Clear();

            List<SingleInnerClassNodeProperty<Room>> interiorRooms = extraction.BuildingExtraction.Building.InteriorRooms.Elements;

            for (int i = 0; i < interiorRooms.Count; i++)
            {
                List<StringAttribute> independentSectionObjectReferenceAttributes = interiorRooms[i].Element.StringAttributes.FilterByName<StringAttribute>("independentSectionObjectReference");
                if (independentSectionObjectReferenceAttributes == null || independentSectionObjectReferenceAttributes.Count == 0)
                {
                    continue;
                }

                if (independentSectionObjectReferenceAttributes[0] == null)
                {
                    continue;
                }

                if (independentSectionObjectReferenceAttributes[0].Value != extraction.IndependentSection.Id.Value)
                {
                    continue;
                }

                rooms.Add(interiorRooms[i].Element);
            }

            if (rooms.Count == 0)
                return false;
            return true;
        }
    }
}

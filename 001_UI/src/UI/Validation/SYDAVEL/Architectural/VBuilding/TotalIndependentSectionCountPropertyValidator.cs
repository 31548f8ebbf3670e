/*
 * Checks that a building's total independent section count attribute holds exactly one value, and
 * that this value equals the number of distinct independent sections in the city model. The
 * city-model overload stores the model's section list in a field and then calls the building
 * overload, which reads that list. The building overload reports a missing or repeated attribute
 * and stops there. Otherwise it builds a list of sections that are unique by block name, entrance
 * and section number, and reports an error when the stored count differs from that list's size.
 */
using System;
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /*
	 * RULE: Bina objesinde Toplam Bağımsız Bölüm Sayısı özniteliği bir adet olmalı ve girilen değer Bağımsız Bölüm sayısına eşit olmalıdır.
	 */

    public sealed class TotalIndependentSectionCountPropertyValidator : 
        IValidator<BuildingExtraction>,
        IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Set only by Validate(CityModelExtraction), so that overload must run before the building
        /// overload can read it; it keeps the list from the last city model validated.
        /// </summary>
        private List<IndependentSectionExtraction> independentSectionExtractions;

        public string Name => "totalIndependentSectionCount";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {

            if (extraction.ProjectProperties.TotalIndependentSectionCount == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
                return;
            }
            // Zero values and two or more values both fall here, so an empty array gets the
            // duplicate message rather than the not-found one.
            if (extraction.ProjectProperties.TotalIndependentSectionCount.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
                return;
            }

            long count = extraction.ProjectProperties.TotalIndependentSectionCount[0];
            // Sections are counted by identity, not by entry, so two entries with the same block,
            // entrance and number count once.
            List<ISIdentityCollection> collections = CollectUniqueISIdentities(independentSectionExtractions);

            // Example: three sections where two are both block "A", entrance "1", number "5" give
            // two unique identities; a stored count of 3 is reported, a stored count of 2 passes.
            if (count != collections.Count)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TotalISCountError", count.ToString(), collections.Count.ToString()), extraction.Building.AddIDText());
            }

        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            independentSectionExtractions = extraction.IndependentSectionExtractions;
            Validate(extraction.BuildingExtraction, output);
        }

        /// <summary>
        /// Removes duplicates by comparing each new identity with every one already kept, using
        /// IsEqual; the first occurrence is kept. Sections missing any of the three attributes give
        /// null and are left out of the count.
        /// </summary>
        private List<ISIdentityCollection> CollectUniqueISIdentities(List<IndependentSectionExtraction> independentSectionExtractions)
        {
            List<ISIdentityCollection> identityCollections = new List<ISIdentityCollection>();

            for (int i = 0; i < independentSectionExtractions.Count; i++)
            {
                ISIdentityCollection? collection = CollectSingleISIdentity(independentSectionExtractions[i]);

                if (collection != null)
                {
                    bool any = false;
                    for (int j = 0; j < identityCollections.Count; j++)
                    {
                        if (identityCollections[j].IsEqual(collection.Value))
                        {
                            any = true;
                            break;
                        }
                    }

                    if (!any)
                    {
                        identityCollections.Add(collection.Value);
                    }
                }
            }

            return identityCollections;
        }

        /// <summary>
        /// Reads only the first value of blockName, entrance and independentSectionNumber; any
        /// further values are ignored. If any of the three is absent or empty, the result is null.
        /// </summary>
        private ISIdentityCollection? CollectSingleISIdentity(IndependentSectionExtraction independentSectionExtraction)
        {
            ISIdentityCollection identityCollection = new ISIdentityCollection();

            List<StringAttribute> blockName = independentSectionExtraction.IndependentSection.StringAttributes.FilterByName<StringAttribute>("blockName");
            if (blockName == null || blockName.Count == 0)
            {
                return null;
            }
            identityCollection.BlockName = blockName[0].Value;

            List<StringAttribute> entrance = independentSectionExtraction.IndependentSection.StringAttributes.FilterByName<StringAttribute>("entrance");
            if (entrance == null || entrance.Count == 0)
            {
                return null;
            }
            identityCollection.Entrance = entrance[0].Value;

            List<StringAttribute> ISNumber = independentSectionExtraction.IndependentSection.StringAttributes.FilterByName<StringAttribute>("independentSectionNumber");
            if (ISNumber == null || ISNumber.Count == 0)
            {
                return null;
            }
            identityCollection.ISNumber = ISNumber[0].Value;

            return identityCollection;
        }

        /// <summary>
        /// Value type holding one section's identity; a nullable instance stands for "no identity".
        /// </summary>
        private struct ISIdentityCollection
        {
            public string BlockName;
            public string Entrance;
            public string ISNumber;

            public bool IsEqual(ISIdentityCollection other)
            {
                // String == compares by value and is ordinal, and two null fields count as equal.
                return BlockName == other.BlockName && Entrance == other.Entrance && ISNumber == other.ISNumber;
            }
        }
    }
}

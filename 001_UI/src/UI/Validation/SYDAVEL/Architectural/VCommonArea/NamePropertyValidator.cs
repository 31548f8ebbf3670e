/*
 * Checks that a common area's first name equals the description of its commonAreaUsage code
 * followed by "_Ortak Alan". The usage code is looked up in PartUsage.Members.
 * CheckAndLoadVariables stores the name and the usage description in instance fields, and
 * GetExpectedName then builds the expected text from them. Because of this, the per-area Validate
 * depends on that call order. A missing name is reported. A missing usage attribute ends the check
 * silently.
 */
using Gml;
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class NamePropertyValidator : IValidator<CommonAreaExtraction>,  IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "name";
            }
        }

        string commonAreaName;

        /// <summary>
        /// Not cleared between calls. If a code matches no PartUsage member, the description from
        /// an earlier area is reused. If no earlier area matched, the value is null, and the
        /// expected name is just "_Ortak Alan".
        /// </summary>
        string usage;

        string namePostfix = "_Ortak Alan";

        public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
        {

            if (extraction.Room.Names == null || extraction.Room.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Room.Names.Values[0]))
            {
                // Name > Eğer bu özellik girilmemiş ise hata verir.
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }

            // A false result means no commonAreaUsage attribute was found. That case gets no
            // message here.
            if (!this.CheckAndLoadVariables(extraction))
                return;

            string expectedName = this.GetExpectedName();

            // Comparison is exact and case-sensitive. A usage whose description is X expects the
            // name "X_Ortak Alan".
            if (this.commonAreaName != expectedName)
            {
                // Name > Hierarchy/Usage/DefaultValue ile Name/value değerleri birbirini tutmalı.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", commonAreaName, expectedName), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                this.Validate(extraction.CommonAreaExtractions[i], output);
            }
        }

        bool CheckAndLoadVariables(CommonAreaExtraction extraction)
        {
                if (extraction.Room.Names == null || extraction.Room.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Room.Names.Values[0]))
            {
                return false;
            }

            this.commonAreaName = extraction.Room.Names.Values[0];

            // Only the first matching attribute is used, even if several are present.
            var references = GeneralUtilities.FilterByName<IntAttribute>(extraction.Room.IntAttributes, "commonAreaUsage");

            if (references == null || references.Count == 0)
                return false;


            var usageValues = PartUsage.Members;
            for (int i = 0; i < usageValues.Count; i++)
            {
                // The first member with an equal code wins. With no match, the field keeps its
                // previous value and the method still returns true.
                if (usageValues[i].Code == references[0].Value)
                {
                    this.usage = usageValues[i].Description;
                    break;
                }
            }

            return true;
        }

        string GetExpectedName()
        {
            return this.usage + this.namePostfix;
        }
    }
}

/*
 * Checks that a building part ID is present, starts with "FBK_" and carries a parseable GUID after
 * the first underscore, and reports the first failure found through output. The city model
 * overload applies this check to every building part extraction.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;


namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class GmlIDPropertyValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "id"; }
        }
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            /// Bina parçası ID’sinin regex olan ^FBK_(\{)?[A-Fa-f0-9]{8}(\-[A-Fa-f0-9]{4}){3}\-[A-Fa-f0-9]{12}(\})?$
            /// değerine uygun olup olmadığını kontrol edilir.
            if (extraction.BuildingPart.Id == null || extraction.BuildingPart.Id.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
                // Each failed stage returns at once, so a part gets at most one ID error.
                return;
            }
            else if(!extraction.BuildingPart.Id.Value.StartsWith("FBK_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
                return;
            }

            // The GUID text is the piece between the first and second underscores. "FBK_abc" gives
            // "abc", which fails parsing, and "FBK_" gives an empty string, which also fails.
            // Guid.TryParse accepts both the braced and the plain hyphenated forms.
            string x = extraction.BuildingPart.Id.Value.Split('_')[1];
            Guid g;
            if (!Guid.TryParse(x, out g))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }

        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int index = 0; index < extraction.BuildingPartExtractions.Count; index++)
            {
                Validate(extraction.BuildingPartExtractions[index], output);
            }
        }
    }
}

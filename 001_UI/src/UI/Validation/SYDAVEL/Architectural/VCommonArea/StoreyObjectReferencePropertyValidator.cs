/*
 * Checks the storey reference of each common area. It must be present and hold exactly one value.
 * Unless that value is "-1", it must equal the GML ID of the storey attached to the area's
 * extraction. The city-model overload runs this for every common area extraction.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class StoreyObjectReferencePropertyValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "storeyObjectReference";
            }
        }

        public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.StoreyObjectReference == null)
            {
                // StoreyObjectReference > Eğer bu özellik girilmemiş ise hata verir.
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else
            {
                // The first value is read before the length test, so an empty array throws here
                // and does not reach the duplicate check.
                string storeyNumber = extraction.ProjectProperties.StoreyObjectReference[0];

                // Only lengths above one reach this branch, because an empty array has already
                // thrown.
                if (extraction.ProjectProperties.StoreyObjectReference.Length != 1)
                {
                    // StoreyObjectReference > Birden fazla değer girilmiş ise hata verir.
                    output.OutputError(GeneralErrors.DuplicateValueMessage(this.Name), GeneralUtilities.AddIDText(extraction.Room));
                }
                else if (storeyNumber != "-1")
                {
                    // "-1" skips the storey comparison entirely. Any other value fails when no
                    // storey is attached or when the storey's ID differs. The storey's Id is read
                    // without a null test.
                    if (extraction.StoreyExtraction.Storey == null || extraction.StoreyExtraction.Storey.Id.Value != storeyNumber)
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CommonAreaStoreyNumberCheck"), GeneralUtilities.AddIDText(extraction.Room));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                this.Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}

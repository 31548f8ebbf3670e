/*
 * Checks that each building part has an LoD2 terrain intersection element. It reports a not-found
 * error when the property or its element is missing and a success message otherwise. The
 * city-model overload runs this check for every building part extraction.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class TerrainIntersectionValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "lod2TerrainIntersection"; }
        }

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // True means an error was reported, which suppresses the success message at the end.
            bool isSuccess = false;
            // A missing property and a property without an element both lead to the same not-found
            // message naming lod2TerrainIntersection.
            if (extraction.BuildingPart.Lod2TerrainIntersection == null || extraction.BuildingPart.Lod2TerrainIntersection.Element == null)
            {
                isSuccess = true;
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else if (extraction.BuildingPart.Lod2TerrainIntersection.Element == null)
            {
                isSuccess = true;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TerrainIntersectionMultiCurveNotFound"), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }

            // Exactly one message, either an error or a success, is written per part.
            if (!isSuccess) output.OutputSuccess();
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
                this.Validate(extraction.BuildingPartExtractions[i], output);
        }
    }
}

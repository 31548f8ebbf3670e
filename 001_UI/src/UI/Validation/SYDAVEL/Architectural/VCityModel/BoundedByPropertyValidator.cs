/*
 * Validates the city model's boundedBy envelope in three areas: its extent, its spatial reference
 * name and its dimension. A missing envelope or corner reports one error and stops. Otherwise the
 * three groups are checked independently, so one model can collect up to three errors. Within each
 * group an else-if chain reports only the first failing condition.
 */
using System;
using System.Globalization;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Architectural.VCityModel
{
    /// <summary>
    /// Envelope verisinin gecerliligini inceleyen dogrulayici sinifi.
    /// </summary>
    public sealed class BoundedByPropertyValidator : IValidator<CityModelExtraction>
    {
        public string Name
        {
            get => "boundedBy";
        }

        /// <summary>
        /// Dogrulamanin yapilacagi method
        /// </summary>
        /// <param name="extraction">Cikarimi yapilmis extraction nesnesi</param>
        /// <param name="output">Hatalarin cikti olarak yazilacagi yerdir</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // This is the only early return; every later check reads both corners.
            if (extraction.Model.BoundedBy.Element == null || extraction.Model.BoundedBy.Element.LowerCorner == null || extraction.Model.BoundedBy.Element.UpperCorner == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("BoundedBy and/or Envelope"), extraction.Model.AddIDText());
                return;
            }

            var lowerCorner = extraction.Model.BoundedBy.Element.LowerCorner.Value;
            var upperCorner = extraction.Model.BoundedBy.Element.UpperCorner.Value;

            // Extent limits are a Y span over 200, an X or Z span over 1000, or an X or Z span
            // under 0.01. For example, lower Y 0 and upper Y 250 give a span of 250. That span is
            // placed in the message using the invariant culture, so the decimal separator is a
            // dot.
            if (upperCorner.Y - lowerCorner.Y > 200)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeNotValidByHeight", (upperCorner.Y - lowerCorner.Y).ToString(CultureInfo.InvariantCulture)), extraction.Model.AddIDText());
            }
            else if (upperCorner.X - lowerCorner.X > 1000 || upperCorner.Z - lowerCorner.Z > 1000)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeNotValidByCorners"), extraction.Model.AddIDText());
            }
            else if (upperCorner.X - lowerCorner.X < 0.01 || upperCorner.Z - lowerCorner.Z < 0.01)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeSoSmall"), extraction.Model.AddIDText());
            }
            else if (upperCorner.X < lowerCorner.X || upperCorner.Z < lowerCorner.Z || upperCorner.Y < lowerCorner.Y)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeNotValidByLogic"), extraction.Model.AddIDText());
            }


            // A null srsName becomes empty and then fails the colon test below.
            string srsName = extraction.Model.BoundedBy.Element.SrsName.Value ?? string.Empty;

            if (srsName.Contains(":") == false)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_SrsNotValid"), extraction.Model.AddIDText());
            }
            else
            {
                int srsCode;
                // The code is the text after the first colon. "EPSG:5254" gives 5254, and
                // "EPSG:5254:x" still yields "5254". Non-numeric text makes TryParse return false.
                bool result = int.TryParse(srsName.Split(':')[1], out srsCode); // srs kodu.

                // The prefix is lowered before comparison, so "EPSG" and "epsg" both pass.
                if(srsName.Split(':')[0].ToLower() != "epsg")
                {
                    output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_SrsNotValid"), extraction.Model.AddIDText());
                }
                else if (result == false || srsCode < 5253 || srsCode > 5258)
                {
                    // Accepted codes run from 5253 to 5258 inclusive. For example, 5252 or an
                    // unparsable code reports LK_IncorrectEPSG.
                    output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_IncorrectEPSG"), extraction.Model.AddIDText());
                }
                else if (srsCode.ToString() != extraction.ArchUIInformations.EPSGCode && srsCode.ToString() != extraction.ArchUIInformations.EPSGCode2)
                {
                    // The code must equal one of the two EPSG codes from the UI information. Lite
                    // projects skip this mismatch error, and the error is tagged "CityModel"
                    // instead of the model's ID text.
                    if (extraction.ProjectType != UI.Validation.Utility.ValidationProjectType.Lite)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_EPSGUINotMatch"), "CityModel");
                    }
                }
            }

            var dimension = extraction.Model.BoundedBy.Element.SrsDimension;
            if (dimension == null || dimension.Value == null)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_SrsDimensionError"), extraction.Model.AddIDText());
            }
            else
            {
                // A present srsDimension must be exactly 3; a missing one gets its own error
                // above.
                if(dimension.Value.Value != 3)
                {
                    output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_SrsDimensionValueError"), extraction.Model.AddIDText());
                }
            }
        }
    }
}

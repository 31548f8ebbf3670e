/*
 * Validates the city model's own boundedBy envelope: its corner extents, its srsName and its
 * srsDimension. The extent problems form one else-if chain, so at most one of height, size,
 * minimum size or corner order is reported. The srsName and srsDimension checks each add their own
 * error independently. OutputSuccess is written on every path that returns normally, even after
 * errors, so that call alone does not signal a pass.
 */
using System;
using System.Linq;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VCityModel
{
    public sealed class BoundedByPropertyValidator :  IValidator<CityModelExtraction>
    {
        // Sınıra ait BoundedBy Validasyonlarını yapar.

        // maximum 200m cinsinden envelope yüksekliğine izin verilecek.
        // 1000 in üzerinde envelope boyutuna izin verilmez. X ve Z
        // Envelope, dizi prosedürel yöntemle üretilmiş obje skalasından (0.01 m) daha küçük olmamalıdır.
        // Envelope LowerCorner, UpperCorner 'dan daha büyük bir değer içermemeli. X ve Z

        public string Name
        {
            get
            {
                return "boundedBy";
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // A missing envelope or a missing corner skips every later check, including srsName
            // and srsDimension.
            if(extraction.Model.BoundedBy.Element == null || extraction.Model.BoundedBy.Element.LowerCorner == null  || extraction.Model.BoundedBy.Element.UpperCorner == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("BoundedBy and/or Envelope"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
            }
            else
            {
                // Envelope hedefleri kontrol ediliyor.
                CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D lowerCorner = extraction.Model.BoundedBy.Element.LowerCorner.Value;
                CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D upperCorner = extraction.Model.BoundedBy.Element.UpperCorner.Value;
                // Y is treated as the height axis, and X and Z as the horizontal extents. Example:
                // corners with Y of 10 and 250 give 240, which reports the height error, so the
                // size checks below are not reached.
                if(upperCorner.Y- lowerCorner.Y> 200) // Envelopun Y eksenindeki hedefi 200 den büyükse hata verir
                {
                    // Bu validationda 200 m yükseklik verilmemesi gerektiği kontrol edilir.
                    output.OutputError( LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeNotValidByHeight", (upperCorner.Y - lowerCorner.Y).ToString(System.Globalization.CultureInfo.InvariantCulture)), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                }
                else if(upperCorner.X - lowerCorner.X > 1000 || upperCorner.Z - lowerCorner.Z > 1000)  // X,Z kenar uzunluğu 1000 metreden büyükse hata verir
                {
                    // Either horizontal extent over 1000 gives this single error. Unlike the
                    // height error, the message carries no measured value.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeNotValidByCorners"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                }
                else if (upperCorner.X - lowerCorner.X < 0.01 || upperCorner.Z - lowerCorner.Z < 0.01)
                {
                    // A reversed corner pair gives a negative width below 0.01 and is reported
                    // here. For example, lower X 500 and upper X 400 give -100.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeSoSmall"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                }
                else if (upperCorner.X < lowerCorner.X || upperCorner.Z < lowerCorner.Z)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvelopeNotValidByLogic"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                }

                string srsNameValue = extraction.Model.BoundedBy.Element.SrsName.Value;

                // The value must contain a colon. Only the parts before and after the first colon
                // are examined, so "EPSG:5254" and "epsg:5254:x" are treated alike.
                if (srsNameValue == null || !srsNameValue.Contains(":"))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SrsNotValid"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                }
                else
                {
                    int epsgCode;
                    // An empty or non-numeric part after the colon leaves isIntParsable false,
                    // which the range branch below reports.
                    bool isIntParsable = Int32.TryParse(srsNameValue.Split(':')[1], out epsgCode);

                    // ToLower makes the prefix test case-insensitive, so "EPSG" and "epsg" both
                    // pass.
                    if (srsNameValue.Split(':')[0].ToLower() != "epsg")
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SrsNotValid"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                    }
                    else if (!isIntParsable || epsgCode < 5253 || epsgCode > 5258)
                    {
                        // Only codes 5253 through 5258 inclusive are accepted. For example, 5252
                        // or 5259 reports LK_IncorrectEPSG.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IncorrectEPSG"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                    }
                    else if (epsgCode.ToString() != extraction.PhotoUIInformations.EPSGCode && epsgCode.ToString() != extraction.PhotoUIInformations.EPSGCode2)
                    {
                        // An in-range code must also equal, as text, one of the two EPSG codes
                        // from PhotoUIInformations. This error is labelled with the fixed text
                        // "CityModel" instead of the model's id text.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EPSGUINotMatch"), "CityModel");
                    }
                }

                // srsDimension must be present with a value of exactly 3. A missing value and a
                // wrong value give separate messages.
                Gml.NullableValueAttributeProperty<uint> srsDim = extraction.Model.BoundedBy.Element.SrsDimension;

                if (srsDim == null || !srsDim.Value.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SrsDimensionError"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model)); 
                }
                else if (srsDim.Value.Value != 3)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SrsDimensionValueError"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Model));
                }

            }
            output.OutputSuccess();
        }
        
    }
}

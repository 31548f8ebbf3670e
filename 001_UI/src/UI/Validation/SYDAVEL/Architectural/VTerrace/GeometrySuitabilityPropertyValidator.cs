/*
 * Validates the terrace's geometrySuitability values taken from the project properties. A missing
 * array is an error, each value must be in the PartGeometry code list, each value other than 1001
 * raises a warning, and 1001 combined with any other value raises a logic error. The city-model
 * overload runs the terrace check for every terrace.
 */
using System;
using UI.Validation.Core;
using System.Collections.Generic;
using UI.List;
using Gml;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using ProjNet.CoordinateSystems;



namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// A class that validates the "geometrySuitability" Node Property.
    /// </summary>
    public sealed class GeometrySuitabilityPropertyValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "geometrySuitability"; } }

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Set when 1001 appears; together with a Length above 1 it means 1001 was mixed with
            // other values. For example, [1001, 1002] warns for 1002 and then reports the logic
            // error, while [1001] or an empty array reports nothing.
            bool hasOneGeometrySuitability = false;
            if (extraction.ProjectProperties.GeometrySuitability == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Terrace.AddIDText());
            }
            else
            {
                long[] tempGeometrySuitability = extraction.ProjectProperties.GeometrySuitability;
                for(int i=0; i<tempGeometrySuitability.Length;i++)
                {
                    if (!UI.List.PartGeometry.Values.Contains(tempGeometrySuitability[i]))
                    {
                        // There is no early exit, so a value outside the code list also gets the
                        // warning below, and each bad value adds its own error.
                        output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.Terrace.AddIDText());
                    }
                    if (tempGeometrySuitability[i] != 1001)
                    {
                        output.OutputWarning(Localization.LocalizationManager.GetLocalizedWordForKey("LK_WarningCodeList", new string[] { "Terrace GeometrySuitability", tempGeometrySuitability[i].ToString() }), extraction.Terrace.AddIDText());

                    }
                    else
                    {
                        hasOneGeometrySuitability = true;
                    }
                }
                if(hasOneGeometrySuitability && tempGeometrySuitability.Length > 1)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_GeometrySuitabilityLogicError"), extraction.Terrace.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}

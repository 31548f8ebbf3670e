/*
 * Runs the terrace validators in a fixed order against a whole city model extraction, and skips
 * everything when the model has no terraces. Each validator walks all terrace extractions itself.
 * An exception thrown by one is reported under that validator's Name, and the next validator still
 * runs.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Array order is run order and therefore output order; a new terrace check only runs once
        /// its instance is added here.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = {
            new VTerrace.BoundedByContentValidator(),
            new VTerrace.BoundedByPolygonIntersectionValidator(),
            new VTerrace.BoundedBysIDValidator(),
            new VTerrace.BoundedBysNamesValidator(),
            new VTerrace.BoundedBysValidator(),
            new VTerrace.CalculatedAreaPropertyValidator(),
            new VTerrace.ClassPropertyValidator(),
            new VTerrace.FacadeThicknessValidator(),
            new VTerrace.FloorThicknessValidator(),
            new VTerrace.GeographicalLocationValidator(),
            new VTerrace.GeometryExtraIdsValidator(),
            new VTerrace.GeometrySuitabilityPropertyValidator(),
            new VTerrace.GmlIDPropertyValidator(),
            new VTerrace.IndependentSectionObjectReferencePropertyValidator(),
            new VTerrace.Lod2GeometryValidator(),
            new VTerrace.NamePropertyValidator(),
            new VTerrace.PlanAreaPropertyValidator(),
            new VTerrace.RedundantAttributesValidator(),
            new VTerrace.WallPositionValidator(),
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // A null or empty terrace list ends the run before any validator is called.
            if (extraction.TerraceExtractions == null || extraction.TerraceExtractions.Count == 0) return;
            for (int i = 0; i < Validators.Length; i++)
            {
                // The catch is per validator, so an exception aborts only the rest of that
                // validator's terraces.
                try
                {
                    Validators[i].Validate(extraction, output);
                }
                catch (Exception e)
                {
                    output.OutputException(e, Validators[i].Name);
                }
            }
        }

        /// <summary>
        /// Name comes from the runtime type's full name, unlike the short literal names of the
        /// individual validators.
        /// </summary>
        public string Name => GetType().FullName;
    }
}

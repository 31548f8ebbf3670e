/*
 * Runs every balcony validator in Validators, in array order, against one city model extraction,
 * with all of them writing to the same output. An exception thrown by one validator is reported
 * under that validator's Name, and the loop goes on with the next validator. When the model has no
 * balcony extractions, a single warning is written and no validator runs.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The instances are created once with the container and reused on each Validate call, so
        /// any fields a validator keeps carry over between calls.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new BoundedByContentValidator(),
            new BoundedByPolygonIntersectionValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysValidator(),
            new CalculatedAreaPropertyValidator(),
            new ClassPropertyValidator(),
            new FacadeThicknessValidator(),
            new FloorThicknessValidator(),
            new GeographicalLocationValidator(),
            new GeometryExtraIdsValidator(),
            new GeometrySuitabilityPropertyValidator(),
            new GmlIDPropertyValidator(),
            new IndependentSectionAndBalconyFloorThicknessValidator(),
            new IndependentSectionObjectReferencePropertyValidator(),
			new IndependentSectionTouchControl(),
            new ISWallSuitabilityValidator(),
			new Lod2GeometryValidator(),
            new NamePropertyValidator(),
            new PlanAreaPropertyValidator(),
            new RedundantAttributesValidator(),
            new WallPositionValidator(),
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.BalconyExtractions == null || extraction.BalconyExtractions.Count == 0)
            {
                output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_NotFound", "Balkony"), "CityModel");
                return;
            }

            for (int i = 0; i < Validators.Length; i++)
            {
                try
                {
                    Validators[i].Validate(extraction, output);
                }
                catch (Exception ext)
                {
                    output.OutputException(ext, Validators[i].Name);
                }
            }
        }

        public string Name
        {
            get
            {
                // Uses the type's full name rather than a fixed key like the individual
                // validators.
                return GetType().FullName;
            }
        }
    }
}

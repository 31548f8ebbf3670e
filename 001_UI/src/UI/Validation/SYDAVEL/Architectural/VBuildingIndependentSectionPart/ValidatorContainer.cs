/*
 * Runs a fixed set of city-model validators, in array order, against one extraction, with all of
 * them writing to the same output. When the extraction has no independent section parts, a single
 * error is written and no validator runs. An exception from one validator is written to the output
 * under that validator's Name, and the remaining validators still run.
 */
using UI.Validation.Core;
using UI.Localization;
using UI.Validation.Core.Output;
using System;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The full type name tells this container apart from others with the same class name in
        /// other namespaces.
        /// </summary>
        public string Name => GetType().FullName;

        /// <summary>
        /// Array order sets the order of messages in the output. Each instance is created once per
        /// container and reused on every call, so per-instance fields, such as isLite or the name
        /// parts in NamePropertyValidator, carry over between calls.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new AdditionalNotePropertyValidator(),
            new BoundedByContentValidator(),
            new BoundedByPolygonIntersectionValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysValidator(),
            new CalculatedAreaPropertyValidator(),
            new ClassPropertyValidator(),
            new GeographicalLocationValidator(),
            new GeometryExtraIdsValidator(),
            new GeometrySuitabilityPropertyValidator(),
            new GmlIDPropertyValidator(),
            new IndependentSectionObjectReferencePropertyValidator(),
            new IndependentSectionTouchValidator(),
            new Lod4MultiSurfaceValidator(),
            new NamePropertyValidator(),
            new PartUsagePropertyValidator(),
            new PlanAreaPropertyValidator(),
            new RedundantAttributesValidator(),
            new VolumePropertyValidator()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Reports against the location "CityModel" because there is no room to name. Returning
            // here means the individual validators never see an empty part list.
            if (extraction.IndependentSectionPartExtractions == null || extraction.IndependentSectionPartExtractions.Count == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("Independent Section Part"), "CityModel");
                return;
            }

            for (int i = 0; i < Validators.Length; i++)
            {
                // Any exception type is caught. Messages a validator wrote before it threw stay in
                // the output, followed by the exception entry.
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
    }
}

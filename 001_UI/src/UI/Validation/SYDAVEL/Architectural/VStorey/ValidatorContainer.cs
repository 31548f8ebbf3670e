/*
 * Runs a fixed set of storey-level validators against a whole city-model extraction, provided the
 * model contains at least one storey. The validators run one after another in array order, and
 * each one writes to the shared output. An exception from one validator is logged under that
 * validator's name, and the remaining validators still run.
 */
using System;

using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class ValidatorContainer :  IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Resolves at runtime to ValidatorContainer, the name used when the container itself is
        /// reported on.
        /// </summary>
        public string Name => GetType().Name;
        /// <summary>
        /// The field is readonly, but the array's contents are not. The entries run in this order,
        /// and each one is built once per container instance.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new ClassPropertyValidator(),
            new GeographicalLocationValidator(),
            new GeometryExtraIdsValidator(),
            new GeometryPropertyValidator(),
            new GmlIDPropertyValidator(),
            new GroupMemberValidator(),
            new IndependentSectionCountPropertyValidator(),
            new NamePropertyValidator(),
            new NumberPropertyValidator(),
            new ParentPropertyValidator(),
            new RedundantAttributesValidator(),
            new UsagePropertyValidator()
        };
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // When there are no storeys, one error is reported against CityModel and none of the
            // contained validators run.
            if (extraction.StoreyExtractions.Count == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("Storey"), "CityModel");
            }
            else
            {
                for (int i = 0; i < Validators.Length; i++)
                {
                    // Catching per validator keeps a single failing check from stopping the
                    // others; the exception is passed to OutputException together with the failing
                    // validator's Name.
                    try
                    {
                        Validators[i].Validate(extraction, output);
                    }
                    catch (Exception ex)
                    {
                        output.OutputException(ex, Validators[i].Name);
                    }
                }
            }
        }
    }
}

/*
 * Runs the four building-group validators on one extraction, in declaration order, once the group
 * is known to exist. Each validator's exception is caught and reported under that validator's
 * Name. A failure in one validator therefore does not stop the others.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VArchitecturalBuildingGroup
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new ClassPropertyValidator(),
            new ContentCorrectionValidator(),
            new GmlIDPropertyValidator(),
            new NamePropertyValidator(),
        };

        public string Name { get { return "architecturalBuildingGroup"; } }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // A missing group is reported once against "CityModel" and skips every validator,
            // because each one dereferences the group.
            if(Object.ReferenceEquals(extraction.ArchitecturalBuildingGroup, null))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), "CityModel");
                return;
            }

            for (int i = 0; i < Validators.Length; i++)
            {
                // The try sits inside the loop, so an exception in one validator is isolated from
                // the rest.
                try
                {
                    Validators[i].Validate(extraction, output);
                }
                catch (Exception exception)
                {
                    output.OutputException(exception, Validators[i].Name);
                }
            }
        }
    }
}

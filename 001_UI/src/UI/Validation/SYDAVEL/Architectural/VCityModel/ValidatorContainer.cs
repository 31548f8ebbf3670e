/*
 * Runs each city-model validator in Validators, in array order, against one extraction; the array
 * holds only the boundedBy validator. An exception from a validator is reported through
 * OutputException under that validator's Name. It does not stop the validators after it.
 */
using UI.Validation.Core;
using System;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VCityModel
{
    using ValidatorArrayType = IValidator<CityModelExtraction>;

    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        public readonly IValidator<CityModelExtraction>[] Validators =
        new ValidatorArrayType[]
        {
            new BoundedByPropertyValidator()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // The try sits inside the loop, so each validator is isolated from failures in the
            // others.
            for(int i=0; i < Validators.Length; ++i)
            {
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

        /// <summary>
        /// Dogrulayici ismidir.
        /// </summary>
        public string Name => GetType().FullName;
    }
}

/*
 * Groups the window validators and runs them in listed order over one city-model extraction. Each
 * validator has its own try block. An exception from one is reported through OutputException under
 * that validator's name, and the remaining validators still run.
 */
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Each entry is one instance held for the life of this container, so any field a validator
        /// sets stays set between runs.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]{
        new Lod4MultiSurfaceValidator(),
        new CheckOuterWindowsValidator(),
        new GmlIDPropertyValidator(),
        new ISWindowCountValidator(),
        new NamePropertyValidator(),
        new OwnerSurfaceTypeValidator(),
        new WindowUsagePropertyValidator()
        };

        public string Name => GetType().FullName;

        public void Validate(CityModelExtraction extraction, Core.Output.IValidationOutput output)
        {
            for (int i = 0; i < Validators.Length; i++)
            {
                try
                {
                    Validators[i].Validate(extraction, output);
                }
                catch (System.Exception ex)
                {
                    output.OutputException(ex, Validators[i].Name);
                }
            }
        }
    }
}

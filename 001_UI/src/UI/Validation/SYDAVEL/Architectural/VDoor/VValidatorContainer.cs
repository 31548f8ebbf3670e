/*
 * Runs every door validator over the model in the order listed. If one validator throws, the
 * exception is reported under that validator's Name and the remaining validators still run.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class ValidatorContainer :
        IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Lod4MultiSurfaceValidator comes before CheckOuterDoorValidator, so the polygons and
        /// flags it sets are already in place when outer doors are paired.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators =
        {
            new Lod4MultiSurfaceValidator(),
            new CheckOuterDoorValidator(),
            new DoorCountValidator(),
            new DoorUsagePropertyValidator(),
            new GmlIDPropertyValidator(),
            new NamePropertyValidator(),
            new OwnerSurfaceTypeValidator()
        };

        public string Name
        {
            // The full type name tells this container apart from the other ValidatorContainer
            // classes that share its short name.
            get { return GetType().FullName; }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < Validators.Length; i++)
            {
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

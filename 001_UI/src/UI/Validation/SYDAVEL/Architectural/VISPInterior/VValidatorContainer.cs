/*
 * Runs every independent section part interior validator over the model in the order listed. If
 * one validator throws, the exception is reported under that validator's Name and the remaining
 * validators still run.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// All entries receive the same extraction in this order, so any state one validator leaves
        /// on it is seen by the validators after it.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators =
        {
            new BoundedByContentValidator(),
            new BoundedByPolygonIntersectionValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysValidator(),
            new ClassPropertyValidator(),
            new GmlIDPropertyValidator(),
            new Lod4GeometryValidator(),
            new NamePropertyValidator(),
            new UsagePropertyValidator()
        };

        public string Name
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Each validator is wrapped in its own try block, so a single exception does not stop the
        /// remaining checks from running.
        /// </summary>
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

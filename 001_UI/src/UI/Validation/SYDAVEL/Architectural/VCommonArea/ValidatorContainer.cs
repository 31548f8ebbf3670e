/*
 * Runs a fixed list of fifteen city-model validators against the common areas of a city model, in
 * array order. The run happens only when at least one common area extraction exists. Each
 * validator runs inside its own try block. An exception is reported through the output under that
 * validator's Name, and the next validator still runs.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.Architectural.VCommonArea;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                // The full type name identifies this container in output.
                return this.GetType().FullName;
            }
        }

        /// <summary>
        /// The array order is the run order. The field is readonly, so the array reference cannot
        /// be replaced, but its elements can.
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
            new CommonAreaUsagePropertyValidator(),
            new GeometryExtraIdsValidator(),
            new GeographicalLocationValidator(),
            new GmlIDPropertyValidator(),
            new Lod4MultiSurface(),
            new NamePropertyValidator(),
            new RedundantAttributesValidator(),
            new StoreyObjectReferencePropertyValidator()};

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // A null or empty list means no validator runs and no message is written.
            if (extraction.CommonAreaExtractions == null || extraction.CommonAreaExtractions.Count == 0)
                return;

            for (int i = 0; i < this.Validators.Length; i++)
            {
                try
                {
                    this.Validators[i].Validate(extraction, output);
                }
                catch (Exception exception)
                {
                    output.OutputException(exception, this.Validators[i].Name);
                }
            }
        }
    }
}

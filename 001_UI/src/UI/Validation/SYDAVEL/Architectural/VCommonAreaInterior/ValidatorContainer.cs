/*
 * Runs the ten common-area interior validators in Validators one after another, in array order,
 * each against the same city model extraction and output. Exceptions are caught per validator and
 * reported through OutputException with that validator's Name, so the remaining validators still
 * run. The container's own Name is its full type name.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    using ValidatorArrayType = IValidator<CityModelExtraction>;

    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        public readonly IValidator<CityModelExtraction>[] Validators =
        new ValidatorArrayType[]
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

        /// <summary>
        /// Dogrulayici ismidir.
        /// </summary>
        public string Name
        {
            get => this.GetType().FullName;
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < this.Validators.Length; ++i)
            {
                try
                {
                    // Each validator receives the whole city model extraction and walks the
                    // interior extractions itself; NamePropertyValidator, for instance, loops over
                    // CommonAreaInteriorExtractions.
                    this.Validators[i].Validate(extraction, output);
                }
                catch (Exception ex)
                {
                    output.OutputException(ex, this.Validators[i].Name);
                }
            }
        }
    }
}

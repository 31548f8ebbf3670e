/*
 * Runs each CityModelExtraction validator in its list, in order; the list holds one validator, the
 * city model boundedBy check. Unlike the building installation container, it catches no
 * exceptions, so an exception thrown here reaches the caller and stops any later validators.
 */
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VCityModel
{
    /// <summary>
    /// Contains all validators;
    /// </summary>
    public sealed class ValidatorContainer :  IValidator<CityModelExtraction>
    {
        // Burada dönen kontroller sınıra ait kontrollerdir. Alt Sınıfının kontrolleri diğer klasörlerde yapılacaktır.
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]{
            new BoundedByPropertyValidator()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < this.Validators.Length; i++)
            {
                this.Validators[i].Validate(extraction, output);
            }
        }

        public string Name
        {
            get
            {
                return this.GetType().FullName;
            }
        }
    }
}

/*
 * Runs a fixed list of CityModelExtraction validators against a city model: boundedBy content,
 * ids, names and properties, followed by installation class, id, geometry and name. It runs them
 * only when the model holds at least one building installation. Each validator runs inside its own
 * try/catch, so an exception is reported through OutputException under that validator's name and
 * the remaining validators still run.
 */
using System;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    /// <summary>
    /// Contains all validators;
    /// </summary>
    public sealed class ValidatorContainer :  IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Array order is execution order, so Lod2GeometryValidator runs after
        /// BoundedBysPropertyValidator has checked the same boundary surfaces.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]{
            // CityModel içinden geçilecek tüm validatorler
            // BoundedBy Validatorı leri
            new BoundedByContentValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysPropertyValidator(),

            //BuildingInstallation Validatörleri
            new ClassPropertyValidator(),
            new GmlIDPropertyValidator(),
            new Lod2GeometryValidator(),
            new NamePropertyValidator()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingInstallationExtractions.Count > 0)
            {
                for (int i = 0; i < this.Validators.Length; i++)
                {
                    try
                    {
                        this.Validators[i].Validate(extraction, output);
                    }
                    catch (Exception e)
                    {
                        output.OutputException(e, this.Validators[i].Name);
                    }
                }
            }
        }

        public string Name
        {
            get
            {
                // Returns the namespace-qualified type name, which tells this container apart from
                // the same-named class in VCityModel.
                return this.GetType().FullName;
            }
        }
    }
}

/*
 * Runs every independent-section validator over a city model extraction in fixed groups. The
 * general property and geometry validators run first, then the database validators, then one
 * project-type group chosen by MaksProjectType. Each validator is called inside its own try block,
 * so an exception is reported through OutputException with that validator's Name and the remaining
 * validators still run. When the model has no independent sections, one not-found error is written
 * and nothing else runs. Validator instances live in readonly fields, so any state a validator
 * keeps in its fields lasts as long as this container.
 */
using Gml;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Run first for every model that has sections, in array order.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new AdditionalNotePropertyValidator(),
            new BlockNamePropertyValidator(),
            new ClassPropertyValidator(),
            new EntrancePropertyValidator(),
            new FloorThicknessValidator(),
            new GeographicalLocationValidator(),
            new GeometryExtraIdsValidator(),
            new GeometrySuitabilityPropertyValidator(),
            new GmlIDPropertyValidator(),
            new IndependentSectionCalculatedAreaValidator(),
            new IndependentSectionCardinalDirectionPropertyValidator(),
            new IndependentSectionPlanGrossAreaValidator(),
            new IndependentSectionPlanNetAreaValidator(),
            new IndependentSectionNumberPropertyValidator(),
            new IndependentSectionUsagePropertyValidator(),
            new IntegrationStatePropertyValidator(),
            new ParentStoreyValidator(),
            new Lod2GeometryValidator(),
            new NamePropertyValidator(),
            new PartCountPropertyValidator(),
            new RedundantAttributesValidator(),
            new StoreyTouchValidator(),
            new TakbisPropertyIdentityNumberPropertyValidator(),
            new WallClosureValidator(),
        };
        /// <summary>
        /// Run after the general group for every model, whatever its project type.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsDB = new IValidator<CityModelExtraction>[]
        {
            new BlockNameDatabaseValidator(),
            new IndependentSectionNumberDatabaseValidator(),
            new TakbisPropertyIdentityNumberDatabaseValidator(),
        };
        /// <summary>
        /// Run only when MaksProjectType is M2020.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsOnlyM2020 = new IValidator<CityModelExtraction>[]
        {
            new MaksIdentityNumberValidator(),
        };
        /// <summary>
        /// Run only for M2023 and Continuity projects. This array holds its own
        /// MaksIdentityNumberValidator instance, separate from the one in the M2020 group.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsOnlyLite = new IValidator<CityModelExtraction>[]
        {
            new PropertyLotPropertyValidator(),
            new MaksIdentityNumberValidator(),
            new MaksIntegrationStatePropertyValidator(),
            new MaksNumaratajIdentityNumberValidator(),
            new RegisteredInstallationPropertyValidator(),
            new RegisteredQualityPropertyValidator(),
        };

        public string Name
        {
            get
            {
                // The full type name identifies the container, unlike the short property keys its
                // validators return.
                return GetType().FullName;
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            // A null list and an empty list are handled alike, and the early return keeps every
            // validator from running on a model without sections.
            if (extraction.IndependentSectionExtractions == null || extraction.IndependentSectionExtractions.Count == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("Independent Section"), "CityModel");
                return;
            }

            for (int i = 0; i < Validators.Length; i++)
            {
                try
                {
                    Validators[i].Validate(extraction, output);
                }
                catch (System.Exception ex)
                {
                    // The failing validator's name is reported and the loop moves on to the next
                    // validator.
                    output.OutputException(ex, Validators[i].Name);
                }
            }
            for (int i = 0; i < ValidatorsDB.Length; i++)
            {
                try
                {
                    ValidatorsDB[i].Validate(extraction, output);
                }
                catch (System.Exception ex)
                {
                    output.OutputException(ex, ValidatorsDB[i].Name);
                }
            }

            // Project types other than M2020, M2023 and Continuity run only the general and
            // database groups.
            if (extraction.MaksProjectType == ValidationMaksProjectType.M2020)
            {
                for (int i = 0; i < ValidatorsOnlyM2020.Length; i++)
                {
                    try
                    {
                        ValidatorsOnlyM2020[i].Validate(extraction, output);
                    }
                    catch (System.Exception ex)
                    {
                        output.OutputException(ex, ValidatorsOnlyM2020[i].Name);
                    }
                }
            }
            else if (extraction.MaksProjectType == ValidationMaksProjectType.M2023 || extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < ValidatorsOnlyLite.Length; i++)
                {
                    try
                    {
                        ValidatorsOnlyLite[i].Validate(extraction, output);
                    }
                    catch (System.Exception ex)
                    {
                        output.OutputException(ex, ValidatorsOnlyLite[i].Name);
                    }
                }
            }
        }
    }
}

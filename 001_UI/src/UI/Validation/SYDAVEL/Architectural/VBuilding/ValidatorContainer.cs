using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Runs the building-level validators on one extraction. Groups run in the order shown and all
    /// write into the same output, so findings appear in array order.
    /// </summary>
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        public string Name => GetType().FullName;
        /// <summary>
        /// This group always runs, whatever the project type or database state.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new BlockNumberPropertyValidator(),
            new BoundedByContentValidator(),
            new BoundedByPolygonIntersectionValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysValidator(),
            new BuildingTypePropertyValidator(),
            new ConstructionIDPropertyValidator(),
            new FootPrintTICValidator(),
            new GeographicalLocationValidator(),
            new GeometryExtraIdsValidator(),
            new Lod0FootPrintValidator(),
            new Lod0IDValidator(),
            new Lod0RoofEdgeValidator(),
            new Lod1IDValidator(),
            new Lod1SolidMembersTouchValidator(),
            new Lod1SolidValidator(),
            new Lod2MultiSurfaceValidator(),
            new ParcelNumberPropertyValidator(),
            new RedundantAttributesValidator(),
            new RoofEdgeLod1Validator(),
            new RoofEdgeLod2Validator(),
            new RoofEdgeStoreyValidator(),
            new RoofProjectionAreaPropertyValidator(),
            new TakbisNeighbourhoodReferencePropertyValidator(),
            new TakbisPropertyIdentityNumberPropertyValidator(),
            new TenderRegistrationNumberPropertyValidator(),
            new TerrainIntersectionValidator(),
            new TotalIndependentSectionCountPropertyValidator()
        };
        /// <summary>
        /// This group runs only when the building extraction carries database information.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsDB = new IValidator<CityModelExtraction>[]
        {
            new ArchitecturalPlanIDDatabaseValidator(),
            new BlockNumberDatabaseValidator(),
            new ParcelNumberDatabaseValidator(),
            new TakbisNeighbourhoodReferenceDatabaseValidator(),
            new TakbisPropertyIdentityNumberDatabaseValidator()
        };
        /// <summary>
        /// This group runs only for the M2020, M2023 and Continuity project types.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsMaks = new IValidator<CityModelExtraction>[]
        {
            new MaksIdentityNumberValidator(),
            new MaksIntegrationStatePropertyValidator()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Run(Validators, extraction, output);

            if (extraction.BuildingExtraction.DatabaseInformation != null)
            {
                Run(ValidatorsDB, extraction, output);
            }

            if (extraction.MaksProjectType == ValidationMaksProjectType.M2020 || extraction.MaksProjectType == ValidationMaksProjectType.M2023 || extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                Run(ValidatorsMaks, extraction, output);
            }
        }

        /// <summary>
        /// A validator that throws is reported under its own Name and the loop continues, so one
        /// failing check never stops the rest of the group. Any Exception-derived type is caught.
        /// </summary>
        private static void Run(IValidator<CityModelExtraction>[] validators, CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < validators.Length; i++)
            {
                try
                {
                    validators[i].Validate(extraction, output);
                }
                catch (Exception ex)
                {
                    output.OutputException(ex, validators[i].Name);
                }
            }
        }
    }
}

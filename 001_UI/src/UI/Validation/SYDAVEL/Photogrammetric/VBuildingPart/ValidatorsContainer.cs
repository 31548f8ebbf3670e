/*
 * Runs a fixed list of building-part validators over a city model extraction, and each validator
 * handles the city-model level itself. Validators run in array order. An exception from one is
 * reported through the output under that validator's name, so the rest still run. Nothing runs
 * when the extraction has no building part extractions.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Array order is the order in which checks run and messages appear. Any entry added here
        /// must implement the city-model validator interface.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new AppearanceValidator(),
            new BoundedByContentValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysPropertyValidator(),
            new BuildingLod1TouchValidator(),
            new ClassPropertyValidator(),
            new FootPrintRoofEdgeSuitabilityValidator(),
            new GeometryExtraIdsValidator(),
            new GmlIDPropertyValidator(),
            new Lod0FootPrintTicValidator(),
            new Lod0FootPrintValidator(),
            new Lod0IDValidator(),
            new Lod0RoofEdgeValidator(),
            new Lod1IDValidator(),
            new Lod1SolidValidator(),
            new Lod2MultiSurfaceValidator(),
            new MeasuredHeightPropertyValidator(),
            new NamePropertyValidator(),
            new RedundantAttributesValidator(),
            new TerrainIntersectionValidator()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingPartExtractions.Count > 0)
            {
                for (int i = 0; i < this.Validators.Length; i++)
                {
                    try
                    {
                        // Each validator gets the whole extraction and the same output, so
                        // messages from all validators share one output.
                        Validators[i].Validate(extraction, output);
                    }
                    catch (Exception exc)
                    {
                        output.OutputException(exc, Validators[i].Name);
                    }
                }
            }
        }

        public string Name
        {
            // The full type name, including its namespace, identifies the container in output.
            get { return this.GetType().FullName; }
        }
    }
}

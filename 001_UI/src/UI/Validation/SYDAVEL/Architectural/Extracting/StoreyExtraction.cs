/*
 * Wraps one storey, held as a city object group, and reads its number, usage codes and independent
 * section count into a properties object at construction.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class StoreyExtraction : IExtraction
    {
        /// <summary>
        /// Storey
        /// </summary>
        public readonly CityObjectGroup Storey;

        /// <summary>
        /// StoreyProjectProperties
        /// </summary>
        public readonly StoreyProjectProperties ProjectProperties;

        public StoreyExtraction(CityObjectGroup storey)
        {
            Storey = storey;
            // Each property is null when its attribute is missing. The storey number is kept as a
            // string, while usage and count are integer arrays.
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private StoreyProjectProperties FillProjectProperties()
        {
            return new StoreyProjectProperties()
            {
                StoreyNumber = ExtractionUtility.GetStringAttributeValueArray(Storey, "storeyNumber"),
                StoreyUsage = ExtractionUtility.GetIntAttributeValueArray(Storey, "storeyUsage"),
                IndependentSectionCount = ExtractionUtility.GetIntAttributeValueArray(Storey, "independentSectionCount")
            };
        }
    }
}

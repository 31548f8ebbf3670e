/*
 * Wraps one terrace installation of a city model, keeping the model and the owning independent
 * section extraction beside it, and reads the terrace's project attributes once, at construction,
 * into a properties object. Each property holds every value stored under its attribute name, in
 * stored order, or null when the terrace has none, so readers must null-check before indexing.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class TerraceExtraction : IExtraction
    {
        /// <summary>
        /// CityModel
        /// </summary>
        public readonly CityModel Model;

        /// <summary>
        /// Terrace
        /// </summary>
        public readonly BuildingInstallation Terrace;

        /// <summary>
        /// IndependentSectionExtraction
        /// </summary>
        public readonly IndependentSectionExtraction IndependentSectionExtraction;

        /// <summary>
        /// TerraceProjectProperties
        /// </summary>
        public readonly TerraceProjectProperties ProjectProperties;

        public TerraceExtraction(CityModel model, BuildingInstallation terrace, IndependentSectionExtraction independentSectionExtraction)
        {
            Model = model;
            Terrace = terrace;
            IndependentSectionExtraction = independentSectionExtraction;
            // Runs last because it reads Terrace, which has to be assigned first; the result is a
            // snapshot and is not refreshed if the attributes change later.
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private TerraceProjectProperties FillProjectProperties()
        {
            // A repeated attribute gives an array with more than one entry. For example, two
            // "calculatedArea" values of 14.2 and 14.0 become [14.2, 14.0].
            return new TerraceProjectProperties()
            {
                IndependentSectionObjectReference = ExtractionUtility.GetStringAttributeValueArray(Terrace, "independentSectionObjectReference"),
                GeometrySuitability = ExtractionUtility.GetIntAttributeValueArray(Terrace, "geometrySuitability"),
                AdditionalNote = ExtractionUtility.GetStringAttributeValueArray(Terrace, "additionalNote"),
                PlanArea = ExtractionUtility.GetDoubleAttributeValueArray(Terrace, "planArea"),
                CalculatedArea = ExtractionUtility.GetDoubleAttributeValueArray(Terrace, "calculatedArea")
            };
        }
    }
}

/*
 * Wraps one balcony installation of a city model, keeping the model and the owning independent
 * section extraction beside it, and reads the balcony's project attributes once, at construction,
 * into a properties object. Each property holds every value stored under its attribute name, in
 * stored order, or null when the balcony has none, so readers must null-check before indexing.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class BalconyExtraction : IExtraction
    {
        /// <summary>
        /// CityModel
        /// </summary>
        public readonly CityModel Model;

        /// <summary>
        /// Balcony
        /// </summary>
        public readonly BuildingInstallation Balcony;

        /// <summary>
        /// IndependentSectionExtraction
        /// </summary>
        public readonly IndependentSectionExtraction IndependentSectionExtraction;

        /// <summary>
        /// BalkonyProjectProperties
        /// </summary>
        public readonly BalkonyProjectProperties ProjectProperties;

        public BalconyExtraction(CityModel model, BuildingInstallation balcony, IndependentSectionExtraction independentSectionExtraction)
        {
            Model = model;
            Balcony = balcony;
            IndependentSectionExtraction = independentSectionExtraction;
            // Runs last because it reads Balcony, which has to be assigned first; the result is a
            // snapshot taken at construction and is not refreshed if the balcony's attributes
            // change later.
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private BalkonyProjectProperties FillProjectProperties()
        {
            // A repeated attribute gives an array with more than one entry. For example, two
            // "planArea" values of 8.5 and 9.0 become [8.5, 9.0] rather than one value.
            return new BalkonyProjectProperties()
            {
                IndependentSectionObjectReference = ExtractionUtility.GetStringAttributeValueArray(Balcony, "independentSectionObjectReference"),
                GeometrySuitability = ExtractionUtility.GetIntAttributeValueArray(Balcony, "geometrySuitability"),
                AdditionalNote = ExtractionUtility.GetStringAttributeValueArray(Balcony, "additionalNote"),
                PlanArea = ExtractionUtility.GetDoubleAttributeValueArray(Balcony, "planArea"),
                CalculatedArea = ExtractionUtility.GetDoubleAttributeValueArray(Balcony, "calculatedArea")
            };
        }
    }
}

/*
 * Wraps one room installation inside an independent section part, keeping both the section
 * extraction and the part extraction it belongs to. At construction it reads the installation's
 * room usage codes into a properties object.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class ISPInteriorExtraction : IExtraction
    {
        /// <summary>
        /// IndependentSectionExtraction
        /// </summary>
        public readonly IndependentSectionExtraction IndependentSectionExtraction;

        /// <summary>
        /// IndependentSectionPartExtraction
        /// </summary>
        public readonly IndependentSectionPartExtraction IndependentSectionPartExtraction;

        /// <summary>
        /// Room installation
        /// </summary>
        public readonly IntBuildingInstallation RoomInstallation;

        /// <summary>
        /// ISPInteriorProjectProperties
        /// </summary>
        public readonly ISPInteriorProjectProperties ProjectProperties;

        public ISPInteriorExtraction(IndependentSectionExtraction independentSectionExtraction, IndependentSectionPartExtraction independentSectionPartExtraction, IntBuildingInstallation roomInstallation)
        {
            IndependentSectionExtraction = independentSectionExtraction;
            IndependentSectionPartExtraction = independentSectionPartExtraction;
            RoomInstallation = roomInstallation;
            // Runs after all three fields are assigned, but reads only RoomInstallation.
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private ISPInteriorProjectProperties FillProjectProperties()
        {
            // RoomInstallationUsage is null when the installation has no "roomInstallationUsage"
            // attribute. A repeated attribute yields one array entry per stored value, in stored
            // order.
            return new ISPInteriorProjectProperties()
            {
                RoomInstallationUsage = ExtractionUtility.GetIntAttributeValueArray(RoomInstallation, "roomInstallationUsage")
            };
        }
    }
}

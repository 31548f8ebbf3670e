/*
 * Wraps one interior installation of a common area together with its parent common area
 * extraction. At construction it reads the installation's room usage codes into a properties
 * object.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class CommonAreaInteriorExtraction : IExtraction
    {
        /// <summary>
        /// CommonAreaExtraction.
        /// </summary>
        public readonly CommonAreaExtraction CommonAreaExtraction;

        /// <summary>
        /// CommonAreaInstallation
        /// </summary>
        public readonly IntBuildingInstallation CommonAreaInstallation;

        /// <summary>
        /// CommonAreaInteriorProjectProperties
        /// </summary>
        public readonly CommonAreaInteriorProjectProperties ProjectProperties;

        public CommonAreaInteriorExtraction(CommonAreaExtraction commonAreaExtraction, IntBuildingInstallation commonAreaInstallation)
        {
            CommonAreaExtraction = commonAreaExtraction;
            CommonAreaInstallation = commonAreaInstallation;
            // Filled after both fields are set; only CommonAreaInstallation is read.
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private CommonAreaInteriorProjectProperties FillProjectProperties()
        {
            // RoomInstallationUsage is null when the installation has no "roomInstallationUsage"
            // attribute, and holds several codes when the attribute is repeated. Consumers should
            // check for both before using the value.
            return new CommonAreaInteriorProjectProperties()
            {
                RoomInstallationUsage = ExtractionUtility.GetIntAttributeValueArray(CommonAreaInstallation, "roomInstallationUsage")
            };
        }
    }
}

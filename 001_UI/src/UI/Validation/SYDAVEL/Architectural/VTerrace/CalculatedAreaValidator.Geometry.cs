using Gml;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed partial class CalculatedAreaPropertyValidator
    {
        /// <summary>
        /// Compares the calculated area with the area of the floor polygons of the terrace.
        /// </summary>
        bool CompareWithGeometry(BuildingInstallation terrace, double calcArea, out double areaFromGeometry)
        {
            // Delegates to the balcony validator, so terrace and balcony areas are compared by the
            // same rule.
            return VBalcony.CalculatedAreaPropertyValidator.CompareWithGeometry(terrace, calcArea, out areaFromGeometry);
        }
    }
}

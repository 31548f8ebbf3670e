/*
 * Wraps one window found on a boundary surface, together with the city model and the extraction
 * that owns the surface. At construction it reads the window's usage codes into a properties
 * object. When the owner is an independent section part, it also keeps that part's independent
 * section.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class WindowExtraction : IExtraction
    {
        /// <summary>
        /// CityModel
        /// </summary>
        public readonly CityModel Model;

        /// <summary>
        /// Parent extraction.
        /// </summary>
        public readonly IExtraction Parent;

        /// <summary>
        /// Abstract bounder surface.
        /// </summary>
        public readonly AbstractBoundarySurface Surface;

        /// <summary>
        /// Window
        /// </summary>
        public readonly Window Window;

        /// <summary>
        /// Independent section of the parent
        /// </summary>
        public readonly GenericCityObject IndependentSectionOfParent;

        /// <summary>
        /// WindowProjectProperties
        /// </summary>
        public readonly WindowProjectProperties ProjectProperties;

        /// <summary>
        /// The constructor does not assign this; it stays null until a caller sets it.
        /// </summary>
        public Polygon Polygon;

        /// <summary>
        /// Starts as true and is publicly writable; nothing in this class reads it.
        /// </summary>
        public bool DoGeometricValidations = true;

        public WindowExtraction(CityModel model, IExtraction parentExtraction, AbstractBoundarySurface surface, Window window)
        {
            Model = model;
            Parent = parentExtraction;
            Surface = surface;
            Window = window;
            // The ?. only covers the cast. If the parent is a different kind of extraction, or
            // null, the result is null; for a part extraction, the IndependentSectionExtraction
            // member is read directly.
            IndependentSectionOfParent = (parentExtraction as IndependentSectionPartExtraction)?.IndependentSectionExtraction.IndependentSection;
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private WindowProjectProperties FillProjectProperties()
        {
            // WindowUsage is null when no "windowUsage" attribute exists; otherwise it holds every
            // stored value in order.
            return new WindowProjectProperties()
            {
                WindowUsage = ExtractionUtility.GetIntAttributeValueArray(Window, "windowUsage")
            };
        }
    }
}

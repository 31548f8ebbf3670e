/*
 * Wraps one door found on a boundary surface, together with the city model and the extraction that
 * owns the surface. At construction it reads the door's usage codes into a properties object.
 */
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class DoorExtraction : IExtraction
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
        /// Door
        /// </summary>
        public readonly Door Door;

        /// <summary>
        /// DoorProjectProperties
        /// </summary>
        public readonly DoorProjectProperties ProjectProperties;

        /// <summary>
        /// The constructor does not assign this; it stays null until a caller sets it.
        /// </summary>
        public Polygon Polygon;

        /// <summary>
        /// Starts as true and is publicly writable; nothing in this class reads it.
        /// </summary>
        public bool DoGeometricValidations = true;

        public DoorExtraction(CityModel model, IExtraction parentExtraction, AbstractBoundarySurface surface, Door door)
        {
            Model = model;
            Parent = parentExtraction;
            Surface = surface;
            Door = door;
            // Reads only Door, so it depends on Door being assigned on the line above.
            ProjectProperties = FillProjectProperties();
        }

        /// <summary>
        /// Get project properties.
        /// </summary>
        private DoorProjectProperties FillProjectProperties()
        {
            // DoorUsage is null when no "doorUsage" attribute exists; otherwise it holds every
            // stored value in order.
            return new DoorProjectProperties()
            {
                DoorUsage = ExtractionUtility.GetIntAttributeValueArray(Door, "doorUsage")
            };
        }
    }
}

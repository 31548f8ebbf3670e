using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    /// <summary>
    /// Class that is used to keep track of the Cartesian 3D coordinate system.
    /// </summary>
    public sealed class CoordinateSystemCartesian3D
    {
        // Fields

        /// <summary>
        /// Gets the origin of the coordinate system as a point.
        /// </summary>
        public readonly Point3D Origin;

        /// <summary>
        /// Gets the X axis.
        /// </summary>
        public readonly Point3D XAxis;

        /// <summary>
        /// Gets the Y axis.
        /// </summary>
        public readonly Point3D YAxis;

        /// <summary>
        /// Gets the Z axis.
        /// </summary>
        public readonly Point3D ZAxis;

        // Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CoordinateSystemCartesian3D(Point3D origin, Point3D xAxis, Point3D yAxis, Point3D zAxis)
        {
            // Values are stored as given. Nothing here normalises the axes, checks that they are
            // perpendicular, or relates them to the origin, so any such condition rests with the
            // caller.
            Origin = origin;
            XAxis = xAxis;
            YAxis = yAxis;
            ZAxis = zAxis;
        }
    }
}

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Defines a singleton for UTM -> Global standard mapping structure
    /// </summary>
    public sealed class CoordinateSystemMarkerUTM : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerUTM()
        {
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // {zone} {x} {z}
            string[] items = userFriendlyXZUIText.Split( ' ' );

            // There is no label token, so the zone comes first. The hemisphere is always Northern,
            // and tokens must be separated by single spaces.
            Coordinate3D result = new Coordinate3D( CoordinateSystemUTM.GetInstanceByZone( HemisphereType.Northern, int.Parse( items[0], CultureInfo.InvariantCulture ) ) );

            // Parse into double the easting and northing
            result.Point.X = double.Parse( items[1], CultureInfo.InvariantCulture );
            result.Point.Y = 0; // In XZ plane by default
            // The second number is the northing, and it is stored in Z because points lie in the
            // XZ plane.
            result.Point.Z = double.Parse( items[2], CultureInfo.InvariantCulture );

            return result;
        }

        public static readonly CoordinateSystemMarkerUTM Instance = new CoordinateSystemMarkerUTM();
    }
}

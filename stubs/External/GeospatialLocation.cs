// Replacement for the outside "Geospatial" coordinate parser (Samuel Cragg's Location/Angle library), which
// isn't served here: Location.Parse reads a latitude and a longitude in decimal degrees or degrees-minutes-seconds,
// signed or with N/S/E/W letters ("39.92 32.85", "39°55'12\"N, 32°51'E"); null when the text holds no such pair.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core.Parsers.WGS84.Geospatial
{
    public enum LocationStyles
    {
        Any
    }

    public sealed class Angle
    {
        public Angle(double totalDegrees)
        {
            TotalDegrees = totalDegrees;
        }

        public double TotalDegrees { get; }
    }

    public sealed class Location
    {
        private static readonly Regex AngleRegex = new Regex(
            @"([-+]?\d+(?:\.\d+)?)\s*°?\s*(?:(\d+(?:\.\d+)?)\s*['′]\s*)?(?:(\d+(?:\.\d+)?)\s*(?:""|″|'')\s*)?([NSEWnsew]?)");

        public Location(Angle latitude, Angle longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public Angle Latitude { get; }
        public Angle Longitude { get; }

        public static Location Parse(string value, LocationStyles style, IFormatProvider provider)
        {
            MatchCollection matches = AngleRegex.Matches(value ?? "");
            if (matches.Count != 2)
                return null;
            double first = ToDegrees(matches[0], provider), second = ToDegrees(matches[1], provider);
            bool swapped = IsOneOf(matches[0].Groups[4].Value, "EeWw");
            double latitude = swapped ? second : first, longitude = swapped ? first : second;
            if (Math.Abs(latitude) > 90 || Math.Abs(longitude) > 180)
                return null;
            return new Location(new Angle(latitude), new Angle(longitude));
        }

        private static double ToDegrees(Match m, IFormatProvider provider)
        {
            Func<int, double> part = i => m.Groups[i].Success ? double.Parse(m.Groups[i].Value, NumberStyles.Float, provider) : 0;
            double degrees = Math.Abs(part(1)) + part(2) / 60 + part(3) / 3600;
            return m.Groups[1].Value.StartsWith("-") || IsOneOf(m.Groups[4].Value, "SsWw") ? -degrees : degrees;
        }

        private static bool IsOneOf(string letter, string letters) => letter.Length == 1 && letters.Contains(letter);
    }
}

/*
 * Applies an IHeightCalculator to the XZ position of a 3D point and writes the result into its Y
 * through ref.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        /// <summary>
        /// Returns false and leaves p untouched when the calculator yields no height, so the caller
        /// keeps the previous Y.
        /// </summary>
        public static bool TryCalculate(this IHeightCalculator heightCalculator, ref Point3D p)
        {
            double? height = heightCalculator.Calculate(p.CastToPointXZD());

            if (height.HasValue)
            {
                p.Y = height.Value;
                return true;
            }
            else
                return false;
        }

        public static void CalculateOrFallBack(this IHeightCalculator heightCalculator, ref Point3D p, double fallBack)
        {
            double? height = heightCalculator.Calculate(p.CastToPointXZD());

            // When Calculate returns null, fallBack is stored instead, so Y is overwritten in
            // every case.
            p.Y = height.HasValue ? height.Value : fallBack;
        }
    }
}

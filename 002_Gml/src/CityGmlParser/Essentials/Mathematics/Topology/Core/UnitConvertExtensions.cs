/*
 * Converts a value between units through pivot values. The value is returned unchanged for the
 * same unit, goes through the shared space pivot within one space, and goes through the SI
 * system's space pivot when the spaces differ.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        #region DoubleFraction

        /// <summary>
        /// Units are compared by reference. For example, feet to inch in the same space goes feet →
        /// yard pivot → inch, with each step using that unit's own factor.
        /// </summary>
        public static DoubleFraction ConvertTo(this IUnit sourceUnit, DoubleFraction sourceUnitValue, IUnit targetUnit)
        {
            if (sourceUnit == targetUnit)
            {
                return sourceUnitValue;
            }
            else if (sourceUnit.Space == targetUnit.Space)
            {
                DoubleFraction sourceSpaceValue = sourceUnit.ConvertToSpacePivotValue(sourceUnitValue);
                return targetUnit.ConvertFromSpacePivotValue(sourceSpaceValue);
            }
            else
            {
                DoubleFraction sourceSpaceValue = sourceUnit.ConvertToSpacePivotValue(sourceUnitValue);
                DoubleFraction sourceSISystemSpacePivotValue = sourceUnit.Space.ConvertToSISystemSpacePivotValue(sourceSpaceValue);
                DoubleFraction targetSpaceSpacePivotValue = targetUnit.Space.ConvertFromSISystemSpacePivotValue(sourceSISystemSpacePivotValue);
                return targetUnit.ConvertFromSpacePivotValue(targetSpaceSpacePivotValue);
            }
        }

        #endregion

        #region UnitValue

        /// <summary>
        /// Pairs the converted number with targetUnit, so the returned UnitValue carries the new
        /// unit.
        /// </summary>
        public static UnitValue ConvertTo(this UnitValue sourceUnitValue, IUnit targetUnit)
        {
            return new UnitValue(targetUnit, ConvertTo(sourceUnitValue.Unit,
                sourceUnitValue.Value, targetUnit));
        }

        #endregion
    }
}

/*
 * Formats a UnitValue as text in a target unit. The value is converted into that unit, normalized
 * by it, printed with the provider's format string and followed by the unit's symbol. The target
 * unit is read from the provider on every call. The invariant culture keeps the decimal point
 * fixed whatever the machine's locale.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class NormalizedUnitValueFormatter : IFormatter<UnitValue>
    {
        public readonly IUnit SourceUnit;
        public readonly IUnitProvider TargetUnitProvider;
        public readonly IFormatProvider SystemFormatProvider;

        public NormalizedUnitValueFormatter(IUnitProvider targetUnitProvider)
        {
            TargetUnitProvider = targetUnitProvider;
            SystemFormatProvider = CultureInfo.InvariantCulture;
        }

        public NormalizedUnitValueFormatter(IUnit targetUnit) : this(new UnitProvider(targetUnit))
        {
        }

        public string Format(UnitValue value)
        {
            IUnit targetUnit = TargetUnitProvider.Unit;
            return $"{targetUnit.Normalize(value.Unit.ConvertTo(value.Value, targetUnit)).Value.ToString(TargetUnitProvider.Format, SystemFormatProvider)} {TargetUnitProvider.Unit.Symbol}";
        }
    }
}

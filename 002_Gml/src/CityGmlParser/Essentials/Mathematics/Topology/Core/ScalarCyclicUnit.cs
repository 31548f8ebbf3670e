using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// A scalar unit whose values repeat after a cycle (angles), normalized in its own unit.
    /// </summary>
    public sealed class ScalarCyclicUnit : ScalarUnit
    {
        private readonly Func<DoubleFraction, DoubleFraction> normalizer;

        public ScalarCyclicUnit(ScalarUnitSpace space, string symbol, DoubleFraction pivotFactor, Func<DoubleFraction, DoubleFraction> normalizer, string format)
            : base(space, symbol, pivotFactor, format)
        {
            this.normalizer = normalizer;
        }

        public override DoubleFraction Normalize(DoubleFraction value) => normalizer(value);
    }
}

/*
 * Value type pairing a float with an integer priority; copies do not share changes.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public struct PrioritizableSingle
    {
        public float Value;
        public int Priority;

        public PrioritizableSingle(float value, int priority)
        {
            Value = value;
            Priority = priority;
        }
    }
}

/*
 * Value type pairing a bool with an integer priority; copies do not share changes.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public struct PrioritizableBoolean
    {
        public bool Value;
        public int Priority;

        public PrioritizableBoolean(bool value, int priority)
        {
            Value = value;
            Priority = priority;
        }
    }
}

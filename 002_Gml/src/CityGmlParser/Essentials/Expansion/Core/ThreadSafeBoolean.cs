namespace CityGmlParser.Essentials.Expansion.Core
{
    /// <summary>
    /// Every access locks on this instance, so outside code locking on it blocks these calls.
    /// </summary>
    public class ThreadSafeBoolean
    {
        private bool innerValue;

        public ThreadSafeBoolean(bool value)
        {
            innerValue = value;
        }

        public bool Value
        {
            get { lock (this) { return innerValue; } }
            set { lock (this) { innerValue = value; } }
        }

        public bool IsEqual(bool value)
        {
            lock (this) { return innerValue == value; }
        }

        /// <summary> Sets the value to true if it was false; returns whether the value was changed. </summary>
        public bool RevertValueIfFalse()
        {
            // Check and set share one lock, so among concurrent callers only one gets true.
            lock (this)
            {
                if (!innerValue)
                {
                    innerValue = true;
                    return true;
                }

                return false;
            }
        }
    }
}

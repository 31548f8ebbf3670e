/*
 * Integer counter guarded by a lock on the instance; every change reports its result from inside
 * that lock.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class ThreadSafeInt32	
    {
        private int innerValue;
		
        public ThreadSafeInt32(int value)
        {
            innerValue = value;
        }
		
        public int Value
        {
            get	{lock (this) {return innerValue;} }
            set { lock (this) { innerValue = value; } }
        }

        public bool IsEqual(int value)
        {
            lock (this) { return innerValue == value; }
        }

        /// <summary>
        /// The new value is returned from within the lock, so two threads calling this on 0 get 1
        /// and 2, never both 2.
        /// </summary>
        public int Increase()
        {
            lock (this)
            {
                innerValue += 1;
                return innerValue;
            }
        }

        public int IncreaseBy(int d)
        {
            lock (this)
            {
                innerValue += d;
                return innerValue;
            }
        }

        public int Decrease()
        {
            lock (this)
            {
                innerValue -= 1;
                return innerValue;
            }
        }

        public int DecreaseBy(int d)
        {
            lock (this)
            {
                innerValue -= d;
                return innerValue;
            }
        }
        
        /// <summary>
        /// Check and add are atomic together: 9 with d 1 and limit 10 becomes 10 and returns true,
        /// while at 10 the value stays unchanged and the call returns false.
        /// </summary>
        public bool IncreaseByIfIsSmallerThan(int d, int smallerThan)
        {
            var andTheIncreasementMadeIt = false;
            lock (this)
            {
                if (innerValue < smallerThan)
                {
                    andTheIncreasementMadeIt = true;
                    innerValue += d;
                }
            }

            return andTheIncreasementMadeIt;
        }
    }
}

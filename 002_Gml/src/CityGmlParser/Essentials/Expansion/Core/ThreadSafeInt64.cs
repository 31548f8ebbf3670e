/*
 * 64-bit counter with the same lock-on-instance scheme: reads, writes, steps of one or of any
 * size, and an add gated by an upper limit.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class ThreadSafeInt64	
    {
        private long innerValue;
		
        public ThreadSafeInt64(long value)
        {
            innerValue = value;
        }
		
        public long Value
        {
            get	{lock (this) {return innerValue;} }
            set { lock (this) { innerValue = value; } }
        }

        public bool IsEqual(long value)
        {
            lock (this) { return innerValue == value; }
        }

        public long Increase()
        {
            lock (this)
            {
                innerValue += 1;
                return innerValue;
            }
        }

        public long IncreaseBy(long d)
        {
            lock (this)
            {
                innerValue += d;
                return innerValue;
            }
        }

        public long Decrease()
        {
            lock (this)
            {
                innerValue -= 1;
                return innerValue;
            }
        }

        /// <summary>
        /// A negative d raises the value, just as IncreaseBy does with a positive one.
        /// </summary>
        public long DecreaseBy(long d)
        {
            lock (this)
            {
                innerValue -= d;
                return innerValue;
            }
        }
        
        /// <summary>
        /// The strict comparison and the add happen in one lock. With d 1 and limit 4, a value of 3
        /// becomes 4 and returns true, and at exactly 4 nothing is added and false comes back.
        /// </summary>
        public bool IncreaseByIfIsSmallerThan(long d, long smallerThan)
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

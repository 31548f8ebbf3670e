/*
 * Double guarded by a lock on the instance, with read, write, add, subtract and a bounded add;
 * each change reports its outcome from inside the lock.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class ThreadSafeDouble	
    {
        private double innerValue;
		
        public ThreadSafeDouble(double value)
        {
            innerValue = value;
        }
		
        public double Value
        {
            get	{lock (this) {return innerValue;} }
            set { lock (this) { innerValue = value; } }
        }

        public double IncreaseBy(double d)
        {
            lock (this)
            {
                innerValue += d;
                return innerValue;
            }
        }

        public double DecreaseBy(double d)
        {
            lock (this)
            {
                innerValue -= d;
                return innerValue;
            }
        }
        
        /// <summary>
        /// Test and add share one lock, so no thread changes the value between them. The limit only
        /// gates the add: 4 plus 3 under limit 5 gives 7 and returns true, and the next call
        /// returns false.
        /// </summary>
        public bool IncreaseByIfIsSmallerThan(double d, double smallerThan)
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

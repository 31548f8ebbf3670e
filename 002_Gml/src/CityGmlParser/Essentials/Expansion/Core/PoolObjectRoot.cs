/*
 * Shared holder for pooled data with a reference count; every member locks the instance, and when
 * the count falls back to zero the owning manager is told the root is dead.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public sealed class PoolObjectRoot<T> where T : class
    {
        public readonly IPoolObjectManager<T> Manager;

        private int referenceCount;

        public int ReferenceCount
        {
            get { lock (this) { return referenceCount; } }
        }
        
        public object Tag = null;

        /// <summary>
        /// Kept separately from Data; this class never sets it.
        /// </summary>
        public ThreadSafeBoolean HasData = new ThreadSafeBoolean(false);

        public PoolObjectRoot(IPoolObjectManager<T> manager)
        {
            Manager = manager;
        }

        private T data;
        public T Data
        {
            get { lock (this) { return data; } }
            set { lock (this) { data = value; } }
        }

        public void IncreaseReferenceCount()
        {
            lock (this)
            {
                referenceCount++;
            }
        }

        public void DecreaseReferenceCount()
        {
            lock (this)
            {
                referenceCount--;
                // Signals only on the exact step from 1 to 0, while still holding the lock.
                if (referenceCount == 0)
                {
                    Manager.SignalDeadRoot(this);
                }
            }
        }
    }
}

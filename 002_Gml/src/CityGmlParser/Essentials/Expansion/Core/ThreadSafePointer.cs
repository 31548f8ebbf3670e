/*
 * Lock-guarded slot holding a value, an assigned flag and a reference count. Assign, UnAssign and
 * Free set value and flag together; the count moves independently and triggers nothing at zero.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class ThreadSafePointer<T>
    {
        private T pointee;
        private int referenceCount;

        public object Tag = null;

        public ThreadSafePointer(T pointee)
        {
            this.pointee = pointee;
        }

        public ThreadSafePointer()
        {
        }
        public T Pointee
        {
            get {
                lock (this) { return this.pointee; }
            }
        }

        public int ReferenceCount
        {
            get {
                lock (this) { return referenceCount; }
            }
        }

        private bool assigned = false;
        public void Assign(T t)
        {
            lock (this)
            {
                this.pointee = t;
                this.assigned = true;
            }
        }

        /// <summary>
        /// Stores t yet clears the flag, so Pointee can hold a non-default value while Assigned
        /// reads false.
        /// </summary>
        public void UnAssign(T t)
        {
            lock (this)
            {
                this.pointee = t;
                this.assigned = false;
            }
        }

        public void Free()
        {
            lock (this)
            {
                this.pointee = default(T);
                this.assigned = false;
            }
        }

        /// <summary>
        /// Leaves Pointee untouched, unlike Free, which also resets it to default.
        /// </summary>
        public void MarkAsNotAssigned()
        {
            lock (this)
            {
                this.assigned = false;
            }
        }
        
        public bool Assigned
        {
            get { lock (this) { return assigned; } }
        }

        /// <summary>
        /// Returns the new count read under the same lock, so a caller can act on the exact number
        /// it produced.
        /// </summary>
        public int IncreaseReferenceCount()
        {
            lock(this)
            {
                this.referenceCount++;
                return this.referenceCount;
            }
        }

        public int DecreaseReferenceCount()
        {
            lock (this)
            {
                this.referenceCount--;
                return this.referenceCount;
            }
        }

    }
}

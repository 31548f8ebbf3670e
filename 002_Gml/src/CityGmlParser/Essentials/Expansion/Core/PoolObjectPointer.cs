/*
 * Counted handle on a shared pool root: creating one adds a reference, and disposing it removes
 * that reference once, after which Data reads null and HasData false.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public sealed class PoolObjectPointer<T> where T : class
    {
        PoolObjectRoot<T> Root;
        public PoolObjectPointer(PoolObjectRoot<T> root)
        {
            Root = root;
            Root.IncreaseReferenceCount();
        }

        public T Data
        {
            get { return Root != null ? Root.Data : null; }
        }

        public bool HasData
        {
            get { return Root != null && Root.HasData.Value; }
        }

        private bool disposed = false;
        public void DisposeObject()
        {
            lock (this)
            {
                // The flag turns repeat calls into no-ops, so the root's count drops only once per
                // handle.
                if (!disposed)
                {
                    Root.DecreaseReferenceCount();
                    Root = null;
                    disposed = true;
                }
            }
        }
    }

}

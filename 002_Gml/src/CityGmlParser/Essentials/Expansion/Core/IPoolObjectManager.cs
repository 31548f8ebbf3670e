/*
 * Declares a single callback that takes a PoolObjectRoot<T>, with T limited to reference types.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public interface IPoolObjectManager<T> where T : class
    {
        void SignalDeadRoot(PoolObjectRoot<T> root);
    }
}

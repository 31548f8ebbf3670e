/*
 * Wraps one mutable value in a reference object; the parameterless form starts with the type's
 * default.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class ObjectHolder<T>
    {
        public T Obj;

        public ObjectHolder(T obj)
        {
            Obj = obj;
        }

        public ObjectHolder() : this(default(T))
        {
        }
    }
}

/*
 * Mutable reference box around one value, convertible straight back to that value.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public sealed class Pointer<T>
    {
        public T Pointee;

        public Pointer()
        {
        }

        public Pointer(T pointee)
        {
            Pointee = pointee;
        }


        /// <summary>
        /// A null box unwraps to the type's default, such as 0 for int.
        /// </summary>
        public static implicit operator T(Pointer<T> pt)
        {
            return pt != null ? pt.Pointee : default(T);
        }
    }
}

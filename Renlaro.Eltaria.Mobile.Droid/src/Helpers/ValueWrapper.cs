/*
 * Boxes a struct in a class so its Value can be shared and replaced.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class ValueWrapper<T>
        where T: struct
    {
        public ValueWrapper(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}

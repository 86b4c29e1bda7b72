// Stands in for MvvmCross: helpers on untyped enumerables.
using System.Collections;

namespace MvvmCross.Binding.Extensions
{
    public static class MvxEnumerableExtensions
    {
        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items is IList list)
                return list[position];
            var enumerator = items.GetEnumerator();
            for (var i = 0; i <= position; i++)
            {
                if (!enumerator.MoveNext())
                    throw new System.ArgumentOutOfRangeException(nameof(position));
            }
            return enumerator.Current;
        }
    }
}

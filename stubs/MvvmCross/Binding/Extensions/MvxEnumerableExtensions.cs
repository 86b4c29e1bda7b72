// Stands in for MvvmCross: helpers on untyped enumerables.
using System.Collections;

namespace MvvmCross.Binding.Extensions
{
    public static class MvxEnumerableExtensions
    {
        /// <summary>The index of the first item equal to item; -1 if there is none.</summary>
        public static int GetPosition(this IEnumerable items, object item)
        {
            // A null items throws here, where MvvmCross gives -1 from GetPosition and 0 from
            // Count.
            var position = 0;
            foreach (var candidate in items)
            {
                if (Equals(candidate, item))
                    return position;
                position++;
            }
            return -1;
        }

        public static int Count(this IEnumerable items)
        {
            if (items is ICollection collection)
                return collection.Count;
            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
                count++;
            return count;
        }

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

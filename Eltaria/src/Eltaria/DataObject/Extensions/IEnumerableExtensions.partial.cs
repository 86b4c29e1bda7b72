/*
 * Small LINQ helpers: a Union that runs only when a flag is set, Distinct by a key selector
 * through a private comparer, a null-to-empty guard and wrapping one item as a sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Extensions
{
    public static class IEnumerableExtensions
    {
        public static IEnumerable<T> UnionIf<T>(this IEnumerable<T> first, IEnumerable<T> second, bool value)
        {
            if (!value)
            {
                // When value is false, second is ignored and first comes back as is, without the
                // duplicate removal that Union would do.
                return first;
            }

            return first.Union(second);
        }
        
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> list, Func<T,TKey> lookup) 
        {
            return list.Distinct(new StructEqualityComparer<T, TKey>(lookup));
        }

        public static IEnumerable<T> Safe<T>(this IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }

        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        /// Two items are equal when their keys are equal. The key must not be null, because Equals
        /// and GetHashCode are called on it.
        /// </summary>
        private class StructEqualityComparer<T, TKey> : IEqualityComparer<T>
        {
            private readonly Func<T, TKey> lookup;

            public StructEqualityComparer(Func<T, TKey> lookup)
            {
                this.lookup = lookup;
            }

            public bool Equals(T x, T y)
            {
                return lookup(x).Equals(lookup(y));
            }

            public int GetHashCode(T obj)
            {
                return lookup(obj).GetHashCode();
            }
        }
    }
}

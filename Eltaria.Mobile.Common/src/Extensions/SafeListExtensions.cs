/*
 * Null-coalescing helpers that replace a null list, collection, dictionary or sequence with a new
 * empty one, so callers can enumerate without checking for null. Non-null arguments are returned
 * unchanged.
 */
namespace Eltaria.Mobile.Common.Extensions
{
    public static class SafeListExtensions
    {
        public static List<T> Safe<T>(this List<T> items)
        {
            return items ?? Enumerable.Empty<T>().ToList();
        }
        public static ICollection<T> Safe<T>(this ICollection<T> items)
        {
            // A null collection becomes an empty List.
            return items ?? Enumerable.Empty<T>().ToList();
        }
        public static IDictionary<TKey, TValue> Safe<TKey, TValue>(this IDictionary<TKey, TValue> items)
        {
            return items ?? new Dictionary<TKey, TValue>();
        }
        public static IEnumerable<T> Safe<T>(this IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }
    }
}

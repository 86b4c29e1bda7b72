/*
 * Reads a pair's value but returns the type's default when the key is null, as in the empty pair
 * that FirstOrDefault yields when nothing matches.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class KeyValuePairExtensions
    {
        public static TValue SafeValue<TKey, TValue>(this KeyValuePair<TKey, TValue> pair)
        {
            return  pair.Key != null ? pair.Value : default(TValue);
        }
    }
}

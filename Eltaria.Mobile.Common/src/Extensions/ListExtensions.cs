/*
 * List helpers for comparing lists regardless of order, adding only non-null items, checking
 * containment and labelling hour counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class ListExtensions
    {
        public static bool IsEqualTo<T>(this IList<T> list1, IList<T> list2)
        {
            if (list1.Count != list2.Count)
            {
                return false;
            }

            // A copy of list2 is used up so that each element of list1 removes one match.
            // Duplicates therefore count: [a, a, b] and [a, b, b] differ because the second a
            // finds no a left.
            var list = list2.ToList();

            foreach (var g in list1)
            {
                var index = -1;
                for (var i = 0; i < list.Count; i++)
                {
                    if (list[i].Equals(g))
                    {
                        index = i;
                    }
                }

                if (index > -1)
                {
                    list.RemoveAt(index);
                }
                else
                {
                    return false;
                }
            }

            return !list.Any();
        }

        public static void AddIfNotNull<T>(this IList<T> items, T item)
        {
            // With a value type, item is never null, so it is always added.
            if (item != null)
            {
                items.Add(item);
            }
        }

        public static bool ContainsAllItems<T>(this IList<T> firstList, IList<T> secondList, GenericComparer<T> comparer = null) where T : class
        {
            // True when every element of secondList occurs in firstList. Except works on distinct
            // values, so duplicates are ignored, and an empty secondList gives true.
            return comparer != null ? !secondList.Except(firstList, comparer).Any() : !secondList.Except(firstList).Any();
        }

        /// <summary>
        /// Hour counts as the user reads them: "1" gives "1 hour" and "3" gives "3 hours", in the
        /// current language; the number stays first, so it can be read back from the label.
        /// </summary>
        public static List<string> ToHourList(this IList<string> hours)
        {
            // Only the exact string "1" takes the singular label; "01" gets the plural label.
            return hours.Safe()
                .Select(h => $"{h} {(h == "1" ? Ui.HourLabel : Ui.HoursLabel)}")
                .ToList();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;
using Eltaria.DataObject.PostScheduled;
using Eltaria.DataObject.User.Ugc;

namespace Eltaria.Calendar
{
    namespace CalendarItemSdo
    {
        /// <summary>
        /// Holds one calendar day. ItemCount can be larger than the number of Items, because Items
        /// may be capped.
        /// </summary>
        public class CalendarItemSdo
        {
            /// <summary>
            /// Date de début du jour
            /// </summary>
            public DateTime Date { get; set; }
            /// <summary>
            /// Comptage des <see cref="Items"/>. Utiliser ce comptage plutôt que de compter le nombre d'éléments dans <see cref="Items"/>.
            /// Cela est du au fait que le count corresponds au nombre d'éléments de ce jour dans la base, sauf que l'on applique une limite pour l'envoi des éléments à l'utilisateur.
            /// </summary>
            public int ItemCount { get; set; }
            /// <summary>
            /// Liste des éléments du jour
            /// </summary>
            public IEnumerable<WrappedContentTileSdo> Items { get; set; }
        }
        /// <summary>
        /// Helpers for combining calendar day lists.
        /// </summary>
        public static class CalendarItemListExtension
        {
            /// <summary>
            /// Merge 2 List(1 et 2) qui ont déjà été triées chronologiquement.
            /// Les éléments d'un même jour présents dans les 2 listes sont agrégés dans un nouvel élément.
            /// Champs inspecté pour le trie : Date
            /// </summary>
            /// <param name="firstList">liste 1</param>
            /// <param name="secondList">liste 2</param>
            /// <param name="ListAmountCap">Le nombre max d'éléments d'un jour agrégé</param>
            /// <returns></returns>
            public static List<CalendarItemSdo> MergeOrdered(this List<CalendarItemSdo> firstList, List<CalendarItemSdo> secondList, int ListAmountCap)
            {
                // Merges two day lists that are each already sorted by ascending Date into one
                // list that is also ascending. A day found in both lists becomes a single combined
                // entry.
                var i = 0;
                var j = 0;
                // This is the upper bound on the number of output entries. Each shared day takes
                // two slots of this budget, so the loop still ends once both lists are used up.
                var sizeMax = firstList.Count + secondList.Count;
                var res = new List<CalendarItemSdo>();
                for (var cpt = 0; cpt < sizeMax; cpt++)
                {


                    // Takes from the second list when the first list is used up or its current day
                    // is later. Equal dates fall through to the merge branch below.
                    if (j < secondList.Count && (i >= firstList.Count || firstList[i].Date > secondList[j].Date))
                    {
                        res.Add(secondList[j]);
                        j++;
                    }
                    else if (j >= secondList.Count || firstList[i].Date < secondList[j].Date)
                    {
                        res.Add(firstList[i]);
                        i++;
                    }
                    else
                    {
                        // Both lists hold the same date here, so their entries are combined into a
                        // new object and neither input is changed. Example: dates [1,3] and [2,3]
                        // give four slots and three entries, 1, 2 and 3, with day 3 merged.
                        res.Add(new CalendarItemSdo
                        {
                            Date = firstList[i].Date,
                            ItemCount = firstList[i].ItemCount + secondList[j].ItemCount,
                            Items = firstList[i].Items.Union(secondList[j].Items).OrderBy(item => item.GetType() == typeof(CalendarPostSchedulingContentTileSdo) ? ((CalendarPostSchedulingContentTileSdo)item).ScheduledFor : ((CalendarUgcContentTileSdo)item).Tile.CreationDate).Take(ListAmountCap)
                        });
                        i++;
                        j++;
                        // A merged day uses up one entry from each list, so the counter skips the
                        // extra slot.
                        cpt++;
                    }
                }

                return res;
            }
        }
    }
}

using System.Collections.Generic;

namespace Eltaria.Mobile.Core.MvvmCrossElements
{
    public static class SocObservableCollectionExtensions
    {
        /// <summary>
        /// A new collection holding the items in their order; a null sequence gives an empty one.
        /// </summary>
        public static SocObservableCollection<T> ToSocObservableCollection<T>(this IEnumerable<T> items)
        {
            return items == null ? new SocObservableCollection<T>() : new SocObservableCollection<T>(items);
        }
    }
}

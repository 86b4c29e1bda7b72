/*
 * Observable collection whose helpers only raise collection-changed events at a given index
 * without touching the items, so the caller must have already changed the contents to match.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.SectionedList
{
    public class SectionedObservableCollection<T> : MvxObservableCollection<T>
    {
        public SectionedObservableCollection() { }

        public SectionedObservableCollection(IEnumerable<T> collection) : base(collection) { }

        public void RaiseItemRemoved<TItem>(int index, TItem item)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }
        
        /// <summary>
        /// A List binds to the IList overload, so listeners get one Remove event covering all the
        /// items starting at index.
        /// </summary>
        public void RaiseItemsRemoved<TItem>(int index, List<TItem> items)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, items, index));
        }
        
        public void RaiseItemAdded<TItem>(int index, TItem item)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }
    }
}

// Stands in for MvvmCross: an ObservableCollection with range operations, each raising one
// CollectionChanged.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// MvvmCross's own collection also has members such as ReplaceWith, SwitchTo and
    /// SuppressEvents, which this stub leaves out.
    /// </summary>
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection() { }

        public MvxObservableCollection(IEnumerable<T> items) : base(items) { }

        public void AddRange(IEnumerable<T> items)
        {
            var added = items.ToList();
            if (added.Count == 0)
                return;
            CheckReentrancy();
            var start = Count;
            foreach (var item in added)
                Items.Add(item);
            RaiseChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, start));
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            CheckReentrancy();
            var removed = false;
            foreach (var item in items.ToList())
                removed |= Items.Remove(item);
            if (removed)
                RaiseChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(int start, int count)
        {
            CheckReentrancy();
            var removed = Items.Skip(start).Take(count).ToList();
            for (var i = 0; i < count; i++)
                Items.RemoveAt(start);
            RaiseChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, start));
        }

        private void RaiseChanged(NotifyCollectionChangedEventArgs args)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(args);
        }
    }
}

/*
 * Flattens a list of sections into one RecyclerView list in which each section contributes a
 * header row followed by its item rows. ItemsSource is read as ISectionViewModel values. Every
 * position lookup walks the sections in order, adding up each section's Count, which covers header
 * plus items: a section's first row is its header, and row k after it is Objects[k - 1]. Headers
 * get an MvxHeaderViewHolder built from HeaderTemplateId, and items get an MvxItemViewHolder from
 * the template selector, each with a static binding set keyed by view type. Changes to the
 * sections list are turned into row-range notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.ViewHolders;
using StringExtensions = Renlaro.Eltaria.Mobile.Droid.Extensions.StringExtensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.mvxsectionedrecyclerview.sectionedrecycleradapter.MvxSectionedRecyclerAdapter")]
    public class MvxSectionedRecyclerAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Passes a null binding context and a null static binding set to the base.
        /// </summary>
        public MvxSectionedRecyclerAdapter() : base(null, null)
        {
        }

        public MvxSectionedRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = default) 
            : base(bindingContext, staticBindingSet)
        {
        }

        /// <summary>
        /// Null when ItemsSource is not a sequence of ISectionViewModel.
        /// </summary>
        public IEnumerable<ISectionViewModel> Sections => ItemsSource as IEnumerable<ISectionViewModel>;

        /// <summary>
        /// View type reserved for header rows. OnCreateViewHolder sends any view type equal to it
        /// down the header path, so item templates must use other values.
        /// </summary>
        public int HeaderTemplateId { get; set; }

        /// <summary>
        /// Sum of the section Counts. Example: sections A with Count 3 and B with Count 2 give 5
        /// rows: 0 header A, 1-2 A items 0-1, 3 header B, 4 B item 0.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                int count = 0;

                foreach (ISectionViewModel section in Sections.Safe())
                {
                    count += section.Count;
                }

                return count;
            }
        }


        public override object GetItem(int viewPosition)
        {
            var viewCount = 0;

            foreach (var section in Sections.Safe())
            {
                var sectionCount = section.Count;
                // A position falls in a section when viewCount <= position <= viewCount + Count -
                // 1. For position 4 in the example, A covers 0..2, viewCount becomes 3, and B
                // covers 3..4, giving Objects[4 - 3 - 1] = Objects[0].
                if (viewPosition >= viewCount && viewPosition <= viewCount + sectionCount - 1)
                {
                    if (viewPosition == viewCount)
                    {
                        // we're looking at a view created for the section header
                        return section;
                    }

                    // must be looking at a view created for an item

                    return MvxEnumerableExtensions.ElementAt(section.Objects, viewPosition - viewCount - 1);
                }

                viewCount += sectionCount;
            }

            // Reached when the position is negative or not below ItemCount; the error is logged,
            // then thrown.
            IndexOutOfRangeException exception =
                new IndexOutOfRangeException(
                    $"{GetType().Name} - l'index {viewPosition} est invalide, taille de la liste {ItemCount}");
            AppLogger.Instance.TrackException(
                $"{GetType().Name} - l'index {viewPosition} est invalide, taille de la liste {ItemCount}", exception);
            throw exception;
        }

        public override long GetItemId(int position)
        {
            // Ids are the positions themselves, so a row's id changes when rows before it are
            // inserted or removed.
            return position;
        }

        public override int GetItemViewType(int position)
        {
            var viewCount = 0;

            foreach (var section in Sections.Safe())
            {
                var sectionCount = section.Count;
                if (position >= viewCount && position <= viewCount + sectionCount - 1)
                {

                    if (position == viewCount)
                    {
                        return HeaderTemplateId;
                    }

                    // lookup and return this particular section's style

                    object item = MvxEnumerableExtensions.ElementAt(section.Objects, position - viewCount - 1);

                    // Item rows get their view type from the template selector, which is given the
                    // item object itself.
                    return ItemTemplateSelector.GetItemViewType(item);
                }

                viewCount += sectionCount;
            }

            IndexOutOfRangeException exception =
                new IndexOutOfRangeException(
                    $"{GetType().Name} - l'index {position} est invalide, taille de la liste {ItemCount}");
            AppLogger.Instance.TrackException(
                $"{GetType().Name} - l'index {position} est invalide, taille de la liste {ItemCount}", exception);
            throw exception;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == HeaderTemplateId)
            {
                return GetHeaderViewHolder(parent);
            }

            return GetItemViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewCount = 0;

            foreach (var section in Sections.Safe())
            {
                var sectionCount = section.Count;

                if (position >= viewCount && position <= viewCount + sectionCount - 1)
                {
                    if (position == viewCount)
                    {
                        // must be a header view
                        OnBindHeaderViewHolder(holder, position, section);
                        return;
                    }

                    // must be an item view
                    OnBindItemViewHolder(holder, position, section, viewCount);
                    return;
                }

                viewCount += sectionCount;
            }

            IndexOutOfRangeException exception =
                new IndexOutOfRangeException(
                    $"{GetType().Name} - l'index {position} est invalide, taille de la liste {ItemCount}");
            AppLogger.Instance.TrackException(
                $"{GetType().Name} - l'index {position} est invalide, taille de la liste {ItemCount}", exception);
            throw exception;
        }

        private void OnBindItemViewHolder(RecyclerView.ViewHolder holder, int position,
            ISectionViewModel sectionViewModel, int currentPosition)
        {
            // Same offset rule as GetItem: currentPosition is the section's header row, so the
            // item index is position - currentPosition - 1.
            object itemObject = MvxEnumerableExtensions.ElementAt(sectionViewModel.Objects, (position - currentPosition) - 1);

            // apply it to the holder's view, as well as specifying the holder.DataContext, which is the 
            // context which those bindings are applied against
            if (((IMvxRecyclerViewHolder)holder).Id == global::Android.Resource.Layout.SimpleListItem1)
            {
                ((TextView)holder.ItemView).Text = itemObject?.ToString();
            }
            ((IMvxRecyclerViewHolder)holder).DataContext = itemObject;

            // applies holder click bindings
            var mvxHolder = holder as IMvxRecyclerViewHolder;
            // Removing before adding keeps exactly one subscription of each handler when a
            // recycled holder is bound again.
            mvxHolder.Click -= OnItemViewClick;
            mvxHolder.LongClick -= OnItemViewLongClick;

            mvxHolder.Click += OnItemViewClick;
            mvxHolder.LongClick += OnItemViewLongClick;

            // Raises the bound notification with the row position and the item object.
            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, itemObject, holder));
        }

        private void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int position,
            ISectionViewModel sectionViewModel)
        {
            // apply it to the holder's view, as well as specifying the holder.DataContext, which is the 
            // context which those bindings are applied against
            if (((IMvxRecyclerViewHolder)holder).Id == global::Android.Resource.Layout.SimpleListItem1)
            {
                ((TextView)holder.ItemView).Text = sectionViewModel?.ToString();
            }
            ((IMvxRecyclerViewHolder)holder).DataContext = sectionViewModel;
            // Header rows get no click handlers; only the bound notification is raised, with the
            // section as the item.
            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, sectionViewModel, holder));
        }

        private RecyclerView.ViewHolder GetHeaderViewHolder(ViewGroup parent)
        {
            // Each holder gets its own binding context, which shares the adapter's layout inflater
            // holder.
            var layoutInflaterHolder = BindingContext.LayoutInflaterHolder;
            
            var bindingContext = new MvxAndroidBindingContext(parent.Context, layoutInflaterHolder);
            
            // Without a static binding set registered for the header type, an empty one is used.
            if (!StaticBindingSet.TryGetValue(HeaderTemplateId, out var staticBindingSet))
            {
                 staticBindingSet = new StaticBindingSet();
            }

            // The holder Id is the layout id the template selector gives for HeaderTemplateId; the
            // SimpleListItem1 check in the bind methods compares against it.
            return new MvxHeaderViewHolder(InflateViewForHolder(parent, HeaderTemplateId, bindingContext),
                bindingContext, staticBindingSet) { Id = ItemTemplateSelector.GetItemLayoutId(HeaderTemplateId) };
        }

        /// <summary>
        /// Same construction as the header holder, keyed by the row's view type instead.
        /// </summary>
        private RecyclerView.ViewHolder GetItemViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            if (!StaticBindingSet.TryGetValue(viewType, out var staticBindingSet))
            {
                staticBindingSet = new StaticBindingSet();
            }

            return new MvxItemViewHolder(InflateViewForHolder(parent, viewType, context), context, staticBindingSet)
                { Id = ItemTemplateSelector.GetItemLayoutId(viewType) };
        }


        /// <summary>
        /// The Add branch reads NewItems as sections, so the event describes changes to the
        /// sections list, and its indices count sections rather than rows.
        /// </summary>
        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    // For an add, the number of inserted rows is the sum of the added sections'
                    // Counts, starting at the position GetNewSectionPosition returns.
                    case NotifyCollectionChangedAction.Add:
                        // notify CollectionChanged listeners of the newly-added items
                        // assume these items have been added to the end of the adapter - therefore, 
                        // you should account for any header views in the list view you're adding new items to

                        NotifyItemRangeInserted(GetNewSectionPosition(e.NewStartingIndex), e.NewItems.Cast<ISectionViewModel>().Sum(s => s.Count));
                        break;
                    case NotifyCollectionChangedAction.Move:
                        // notify CollectionChanged listeners of the newly-moved items

                        for (var i = 0; i < e.NewItems.Count; i++)
                        {
                            // Each moved entry is reported as its own move, with both positions
                            // mapped through GetViewPosition.
                            NotifyItemMoved(GetViewPosition(e.OldStartingIndex + i), GetViewPosition(e.NewStartingIndex + i));
                        }

                        break;
                    case NotifyCollectionChangedAction.Replace:
                        // notify CollectionChanged listeners of the items we're replacing
                        NotifyItemRangeChanged(GetViewPosition(e.NewStartingIndex), e.NewItems.Count);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        NotifyItemRangeRemoved(GetViewPosition(e.OldStartingIndex), e.OldItems.Count);
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // Reset falls back to the parameterless full refresh.
                        NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while notifying is logged and not rethrown.
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// The start is the total Count of every section whose Key differs from the last section's
        /// Key. Example: for sections A(3) and B(2) with B just appended, it returns 3, so rows
        /// 3..4 are announced. Sections sharing B's Key are also left out of the sum.
        /// </summary>
        protected int GetNewSectionPosition(int itemsSourcePosition)
        {
            var newSection = Sections.Safe().LastOrDefault();

            // if we're not displaying any sections, just return 0
            if (newSection == null)
                return 0;

            return Sections.Safe().Where(s => s.Key != newSection.Key).ToList().Select(s => s.Count).Sum();
        }

        public bool TryGetItemPosition(Func<object, bool> predicate, out int position)
        {
            var viewCount = 0;

            foreach (var section in Sections.Safe())
            {
                var sectionCount = section.Count;
                // Only the first section holding a match is used, and a match that is itself null
                // counts as not found. Example: first section Count 3 and a match at index 1 of
                // the second section give 3 + 1 + 1 = 5.
                var item = section.Objects.FirstOrDefault(predicate);

                // IndexOf uses equality, so when equal duplicates exist, the first one's index is
                // returned.
                if (item != null)
                {
                    // The index is added to the section's start, plus one for its header row.
                    position = viewCount + section.Objects.ToList().IndexOf(item) + 1;
                    return true;
                }

                viewCount += sectionCount;
            }

            position = -1;
            return false;
        }

        /// <summary>
        /// Tests the predicate against the section objects themselves and gives the header row of
        /// the first match; gives -1 and false when none matches.
        /// </summary>
        public bool TryGetSectionPosition(Func<object, bool> predicate, out int position)
        {
            var viewCount = 0;

            foreach (var section in Sections.Safe())
            {
                var sectionCount = section.Count;

                if (predicate(section))
                {
                    position = viewCount;
                    return true;
                }

                viewCount += sectionCount;
            }

            position = -1;
            return false;
        }
    }
}

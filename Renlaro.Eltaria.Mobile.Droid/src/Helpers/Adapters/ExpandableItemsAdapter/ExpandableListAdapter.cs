/*
 * A recycler adapter whose first row collapses and expands the rest of the list. Clicking row 0
 * flips shouldShow, swaps that row's arrow icon and refreshes the whole list; while collapsed,
 * ItemCount is capped. Binding shows the expand icon only on row 0, and only when the source has
 * more than one item.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter
{
    public class ExpandableListAdapter: StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// True while the full list is shown. The list starts expanded, matching the up arrow each
        /// new holder sets.
        /// </summary>
        private bool shouldShow = true;
        public ExpandableListAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // View types without static bindings fall back to an empty binding set.
            if (!StaticBindingSet.TryGetValue(viewType, out var bindingSet))
            {
                bindingSet = new StaticBindingSet();
            }

            return new ExpandableListViewHolder(InflateViewForHolder(parent, viewType, context), context, bindingSet){
                Id = ItemTemplateSelector.GetItemLayoutId(viewType)
            };
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var bindingItemAtPosition = GetItem(position);

            if (((IMvxRecyclerViewHolder)holder).Id == global::Android.Resource.Layout.SimpleListItem1)
            {
                // Unsupported native DataBinding
                ((TextView)holder.ItemView).Text = bindingItemAtPosition?.ToString();
            }

            ((IMvxRecyclerViewHolder)holder).DataContext = bindingItemAtPosition;

            var mvxHolder = (IMvxRecyclerViewHolder)holder;

            mvxHolder.Click -= OnItemViewClick;
            mvxHolder.LongClick -= OnItemViewLongClick;

            mvxHolder.Click += OnItemViewClick;
            mvxHolder.LongClick += OnItemViewLongClick;

            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, bindingItemAtPosition, holder));
            
            // base.ItemCount is the uncapped count, so row 0 keeps a visible icon while collapsed.
            // A one-item list hides the icon with Invisible, which keeps its space, while later
            // rows use Gone.
            if (position > 0)
            {
                (mvxHolder as ExpandableListViewHolder).ExpandIcon.Visibility = ViewStates.Gone;
            }
            else if(position == 0 && base.ItemCount > 1)
            {
                (mvxHolder as ExpandableListViewHolder).ExpandIcon.Visibility = ViewStates.Visible;
            }
            else
            {
                (mvxHolder as ExpandableListViewHolder).ExpandIcon.Visibility = ViewStates.Invisible;
            }
        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            var holder = sender as RecyclerView.ViewHolder;

            // Only the first row toggles, and only when there are other rows to hide.
            if (holder != null && holder.AdapterPosition == 0 && base.ItemCount > 1)
            {
                shouldShow = !shouldShow;
                (holder as ExpandableListViewHolder).SetExpandIcon(shouldShow);

                // A full refresh makes the RecyclerView re-read ItemCount, dropping or restoring
                // every row after the first.
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// When collapsed the list reports at most one item, so only the first row is laid out.
        /// </summary>
        public override int ItemCount => shouldShow ? base.ItemCount : Math.Min(1, base.ItemCount);

        /// <summary>
        /// After the base reacts to the collection change, a full refresh re-reads ItemCount and
        /// rebinds every row. This keeps the cap and row 0's icon in step with the new item count.
        /// </summary>
        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            NotifyDataSetChanged();
        }
    }
}

/*
 * A recycler adapter in which at most one expandable row is open at a time. Clicking a row whose
 * item is an IExpandableItem with IsExpandable set toggles it as the open position. The click then
 * starts a short transition on the list and asks for the old and new rows to be rebound. Binding
 * shows or hides each row's expandable part and rotates its optional rotating part. It also
 * records the open row, so the next click knows which row to close.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Transitions;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Common.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter
{
    public class ExpandableItemsAdapter : StaticBindableRecyclerAdapter
    {
        private readonly int _expandableLayoutId;
        private readonly int _rotableLayoutId;
        /// <summary>
        /// -1 means no row is open. The mutable wrapper lets these readonly fields change position.
        /// </summary>
        private readonly ExpandedPosition _expandedPosition = new ExpandedPosition(-1);
        /// <summary>
        /// The row last bound as open. It is written only in OnBindViewHolder and read by the click
        /// handler.
        /// </summary>
        private readonly ExpandedPosition _previousExpandedPosition = new ExpandedPosition(-1);

        /// <summary>
        /// The int.MinValue default for the rotable id means no rotating part is expected to be
        /// found.
        /// </summary>
        public ExpandableItemsAdapter(IMvxAndroidBindingContext bindingContext, int expandableLayoutId, int rotableLayoutId = int.MinValue, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            _expandableLayoutId = expandableLayoutId;
            _rotableLayoutId = rotableLayoutId;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // View types with no registered static bindings fall back to an empty binding set.
            if (!StaticBindingSet.TryGetValue(viewType, out var bindingSet))
            {
                bindingSet = new StaticBindingSet();
            }

            // Id is set to the template's layout id, which OnBindViewHolder compares with
            // SimpleListItem1.
            return new ExpandableItemViewHolder(InflateViewForHolder(parent, viewType, context), context, bindingSet, _expandableLayoutId, _rotableLayoutId){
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

            if(holder is ExpandableItemViewHolder itemHolder)
            {
                var isSelected = position == _expandedPosition.Position;
                if (isSelected)
                {
                    itemHolder.ExpandableLayout.Visibility = ViewStates.Visible;
                    // -180 degrees turns the rotating part upside down while the row is open; 0
                    // restores it when closed.
                    if (itemHolder.RotableLayout != null) itemHolder.RotableLayout.Rotation = -180;
                }
                else
                {
                    itemHolder.ExpandableLayout.Visibility = ViewStates.Gone;
                    if (itemHolder.RotableLayout != null) itemHolder.RotableLayout.Rotation = 0;
                }

                if (isSelected)
                {
                    // Remembers the open row so that a later click can rebind it closed.
                    _previousExpandedPosition.Position = position;
                }
            }

            var mvxHolder = (IMvxRecyclerViewHolder)holder;

            // Removing the handlers before adding them keeps a recycled holder at one subscription
            // per event.
            mvxHolder.Click -= OnItemViewClick;
            mvxHolder.LongClick -= OnItemViewLongClick;

            mvxHolder.Click += OnItemViewClick;
            mvxHolder.LongClick += OnItemViewLongClick;

            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, bindingItemAtPosition, holder));
        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            var holder = sender as RecyclerView.ViewHolder;

            if (holder != null)
            {
                // Rows whose items are not expandable ignore clicks here.
                if (GetItem(holder.AdapterPosition) is IExpandableItem expandableItem && expandableItem.IsExpandable)
                {
                    // Clicking the open row closes it (-1), and any other expandable row becomes
                    // the open one. Example: row 3 is open and row 5 is clicked. _expandedPosition
                    // becomes 5 while _previousExpandedPosition is still 3, so rows 3 and 5 are
                    // rebound, 3 collapsed and 5 expanded. Binding row 5 then sets the previous
                    // position to 5.
                    _expandedPosition.Position = holder.AdapterPosition == _expandedPosition.Position ? -1 : holder.AdapterPosition;

                    TransitionSet transition = new TransitionSet();
                    transition.SetDuration(150);
                    transition.SetInterpolator(new AccelerateInterpolator());

                    transition.AddTransition(new AutoTransition());
                    transition.AddTransition(new ChangeTransform());

                    // The transition begins before the rebind notifications, so the framework
                    // captures the current layout and animates the visibility and rotation changes
                    // over 150 ms.
                    TransitionManager.BeginDelayedTransition((ViewGroup)holder.ItemView.Parent, transition);

                    NotifyItemChanged(_previousExpandedPosition.Position);
                    NotifyItemChanged(holder.AdapterPosition);
                }
            }
        }

        /// <summary>
        /// A reference wrapper around a row position.
        /// </summary>
        private class ExpandedPosition
        {
            public ExpandedPosition(int position)
            {
                Position = position;
            }

            public int Position { get; set; }
        }
    }
}

/*
 * Provides a RecyclerView adapter that lets rows be dragged by a handle and swiped away. The
 * adapter does not change the list itself. It turns move and dismiss callbacks into ItemMove and
 * ItemDelete events and leaves the reordering or removal to their subscribers. Each holder finds
 * its handle view from an optional id passed at construction. On every bind the handle gets a
 * touch listener that starts a drag through the injected drag listener when a finger goes down.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using IJavaObject = Android.Runtime.IJavaObject;
using Object = Java.Lang.Object;
using View = Android.Views.View;
using MvvmCross.DroidX.RecyclerView.Model;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Java.Lang;
using Debug = System.Diagnostics.Debug;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    /// <summary>
    ///     RecyclerView Adapter with Move and Delete
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.helpers.recyclerviewhelper.ItemTouchHelperAdapter")]
    public class ItemTouchHelperAdapter : StaticBindableRecyclerAdapter, IItemTouchHelperAdapter
    {
        /// <summary>
        /// Receives drag starts from every handle touch listener created in OnBindViewHolder.
        /// </summary>
        private readonly IOnStartDragListener _dragListener;
        /// <summary>
        /// When this is null, holders have no handle view, and no drag listener is attached.
        /// </summary>
        private readonly int? _handleId;

        /// <inheritdoc />
        public ItemTouchHelperAdapter(IOnStartDragListener dragListener, IMvxAndroidBindingContext bindingContext, int? handeId = null, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            _dragListener = dragListener;
            _handleId = handeId;
        }

        /// <inheritdoc />
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context, built from the parent's context and the
            // adapter's inflater holder.
            var defaultBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // A view type with no registered binding set falls back to an empty set instead of
            // failing.
            if (!StaticBindingSet.TryGetValue(viewType, out var bindingSet))
            {
                bindingSet = new StaticBindingSet();
            }

            // Id holds the layout id for the view type. OnBindViewHolder compares it against the
            // plain text list layout.
            return new ItemTouchHelperViewHolder(InflateViewForHolder(parent, viewType, defaultBindingContext), defaultBindingContext, _handleId, bindingSet)
            {
                Id = ItemTemplateSelector.GetItemLayoutId(viewType)
            };
        }

        /// <inheritdoc />
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);
            // Rows using the platform's simple list item show the item's ToString text directly.
            if (((IMvxRecyclerViewHolder)holder).Id == global::Android.Resource.Layout.SimpleListItem1)
                ((global::Android.Widget.TextView)holder.ItemView).Text = item?.ToString();

            ((IMvxRecyclerViewHolder)holder).DataContext = item;

            (holder as ItemTouchHelperViewHolder)?.HandleView?.SetOnTouchListener(new
                ItemTouchOnTouchListener(_dragListener, holder));

            // Handlers are removed before they are added, so a recycled holder that is bound again
            // has one click and one long-click subscription, not several.
            var viewHolder = (IMvxRecyclerViewHolder)holder;
            viewHolder.Click -= OnItemViewClick;
            viewHolder.LongClick -= OnItemViewLongClick;
            viewHolder.Click += OnItemViewClick;
            viewHolder.LongClick += OnItemViewLongClick;

            // Raises the bound event after the data context and handlers are in place.
            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, item, holder));
        }

        /// <inheritdoc />
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            // Always reports the move as accepted. Subscribers must actually reorder the source,
            // because nothing here does.
            ItemMove?.Invoke(this, new ItemMoveEventArgs(fromPosition, toPosition));
            return true;
        }

        /// <inheritdoc />
        public void OnItemDismiss(int position)
        {
            // Only raises the event, so the row stays in place unless a subscriber removes the
            // item.
            ItemDelete?.Invoke(this, new ItemDeleteEventArgs(position));
        }

        /// <inheritdoc />
        public event EventHandler<ItemMoveEventArgs> ItemMove;

        /// <inheritdoc />
        public event EventHandler<ItemDeleteEventArgs> ItemDelete;

        /// <summary>
        ///     support for move and delete
        /// </summary>
        public class ItemTouchHelperViewHolder : StaticBindableRecyclerViewHolder, IItemTouchHelperViewHolder
        {
            /// <summary>
            ///     view to represent the listItem
            /// </summary>
            public View HandleView { get; set; }

            /// <summary>
            ///     Holder for items in the recycler view... Creates the view from the layout and the binding contex
            /// </summary>
            public ItemTouchHelperViewHolder(View itemView, IMvxAndroidBindingContext context, int? handleId, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
            {
                // Without a handle id, HandleView stays null and the whole row gets no drag
                // trigger.
                if (handleId.HasValue)
                    HandleView = itemView.FindViewById(handleId.Value);
            }

            /// <summary>
            ///     for the binary initialiser
            /// </summary>
            public ItemTouchHelperViewHolder(System.IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(
                handle, ownership)
            {
            }

            /// <inheritdoc />
            public void OnItemSelected()
            {
            }

            /// <inheritdoc />
            public void OnItemClear()
            {
            }
        }


        /// <summary>
        /// Starts a drag for its holder when a finger goes down on the handle.
        /// </summary>
        private class ItemTouchOnTouchListener : Object, View.IOnTouchListener
        {
            private readonly IOnStartDragListener _dragListener;
            private readonly RecyclerView.ViewHolder _holder;

            public ItemTouchOnTouchListener(IOnStartDragListener dragListener, RecyclerView.ViewHolder holder)
            {
                _dragListener = dragListener;
                _holder = holder;
            }

            public bool OnTouch(View v, MotionEvent e)
            {
                // Only the initial down event starts a drag, so later move events do not call
                // OnStartDrag again.
                if (e.ActionMasked == MotionEventActions.Down) _dragListener.OnStartDrag(_holder);

                // Returning false leaves the event unconsumed, so the view's other touch handling
                // still receives it.
                return false;
            }
        }

        /// <inheritdoc />
        public class ItemMoveEventArgs : System.EventArgs
        {
            /// <summary>
            /// The private parameterless constructor means callers must supply both positions.
            /// </summary>
            private ItemMoveEventArgs()
            {
            }

            /// <summary>
            ///     Args from the item is moved
            /// </summary>
            public ItemMoveEventArgs(int fromPosition, int toPosition)
            {
                // Both values are positions in the adapter at the time of the move.
                FromPosition = fromPosition;
                ToPosition = toPosition;
            }

            public int FromPosition { get; set; }

            public int ToPosition { get; set; }
        }

        /// <inheritdoc />
        public class ItemDeleteEventArgs : System.EventArgs
        {
            /// <summary>
            /// The private parameterless constructor means callers must supply a position.
            /// </summary>
            private ItemDeleteEventArgs()
            {
            }

            /// <summary>
            ///     Args from the delete item
            /// </summary>
            public ItemDeleteEventArgs(int position)
            {
                // The adapter position of the row that was swiped away.
                Position = position;
            }

            public int Position { get; set; }
        }
    }
}

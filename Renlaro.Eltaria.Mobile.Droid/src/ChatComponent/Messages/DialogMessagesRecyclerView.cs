/*
 * Sets up the RecyclerView that lists dialog messages. Construction parses the view's style
 * attributes, then hands that style, the view itself and default element accessors to a
 * DialogMessagesRecyclerViewAdapter, and installs a shared pool of recycled rows. Attaching to a
 * window installs a reversed vertical layout manager and an item animator. SwapAdapter repeats the
 * adapter setup for the incoming adapter and rebuilds the sticky header decoration around it;
 * OnDestroyView removes and disposes that decoration.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Misc;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class DialogMessagesRecyclerView : RecyclerView
    {
        private DialogMessagesRecyclerViewStyle _style;
        private ChatStickyHeaderItemDecoration _stickyHeaderDecoration;
        
        protected DialogMessagesRecyclerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DialogMessagesRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        /// <summary>
        /// Inflation from XML ends in this chain with a fresh adapter over an empty group list.
        /// </summary>
        public DialogMessagesRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new DialogMessagesRecyclerViewAdapter(new List<IMessageGroup>()))
        {
            
        }
        
        public DialogMessagesRecyclerView(Context context, IAttributeSet attrs, int defStyle, DialogMessagesRecyclerViewAdapter adapter) : base(context, attrs, defStyle)
        {
            // The style is parsed before the adapter check, so _style is set even when no adapter
            // is given.
            ParseStyle(context, attrs);
            HasFixedSize = true;

            if (adapter == null)
            {
                return;
            }
            adapter.Style = _style;
            adapter.SetRecyclerView(this);
            adapter.SetDefaultElementAccessors(new MessageDefaultElementAccessors());

            SetAdapter(adapter);

            AddItemDecoration(new MvxDialogMessagesRecyclerViewItemDecoration());
            // The pool is keyed by view type, so these limits apply to view types equal to these
            // layout ids: up to 100 incoming and 100 outgoing text rows and 5 date separators are
            // kept for reuse.
            var recycledViewPool = new RecycledViewPool();
            recycledViewPool.SetMaxRecycledViews(Resource.Layout.item_incoming_dialog_message_text, 100);
            recycledViewPool.SetMaxRecycledViews(Resource.Layout.item_outgoing_dialog_message_text, 100);
            recycledViewPool.SetMaxRecycledViews(Resource.Layout.item_date_separator, 5);
            SetRecycledViewPool(recycledViewPool);

        }
        
        public override void SwapAdapter(RecyclerView.Adapter adapter, bool removeAndRecycleExistingViews)
        {
            // Both the current and the new adapter must be DialogMessagesRecyclerViewAdapter or
            // null, otherwise these casts throw InvalidCastException.
            var previousAdapter = (DialogMessagesRecyclerViewAdapter)GetAdapter();
            if (previousAdapter != null)
            {
                // ClearEvents runs on the outgoing adapter before it is replaced.
                previousAdapter.ClearEvents();
            }
            
            var newAdapter = (DialogMessagesRecyclerViewAdapter)adapter;
            
            if (newAdapter != null)
            {
                newAdapter.Style = _style;
                newAdapter.SetRecyclerView(this);
                newAdapter.SetDefaultElementAccessors(new MessageDefaultElementAccessors());
            }
            
            RemoveItemDecoration(_stickyHeaderDecoration);
            // The sticky header decoration is built around one adapter, so it is replaced along
            // with it and left out when the new adapter is null.
            _stickyHeaderDecoration = newAdapter != null ? new ChatStickyHeaderItemDecoration(newAdapter) : null;
            if (_stickyHeaderDecoration != null)
            {
                AddItemDecoration(_stickyHeaderDecoration);
            }
            
            base.SwapAdapter(adapter, removeAndRecycleExistingViews);
            
            // With reverse layout, position 0 is laid out at the bottom edge, so the list scrolls
            // there after each swap.
            SmoothScrollToPosition(0);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // A new layout manager is set on every attach; reverseLayout true with StackFromEnd
            // false fills items from the bottom upward.
            var llm = new CatchExceptionLinearLayoutManager(Context, LinearLayoutManager.Vertical, true)
            {
                StackFromEnd = false
            };
            
            SetLayoutManager(llm);

            var itemAnimator = new DefaultItemAnimator { SupportsChangeAnimations = true };
            SetItemAnimator(itemAnimator);
        }

        private void ParseStyle(Context context, IAttributeSet attrs)
        {
            _style = DialogMessagesRecyclerViewStyle.Parse(context, attrs);
        }
        
        public void OnDestroyView()
        {
            // Removes and disposes the decoration, then clears the field so a later call does
            // nothing.
            if (_stickyHeaderDecoration != null)
            {
                RemoveItemDecoration(_stickyHeaderDecoration);
                _stickyHeaderDecoration.Dispose();
                _stickyHeaderDecoration = null;
            }
        }
    }
}

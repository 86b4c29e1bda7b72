/*
 * Base RecyclerView adapter for bottom-sheet option lists. Subclasses supply the rows. This class
 * keeps the selected index given at construction and turns a row tap into the click callback
 * followed by the close callback. It also passes recycling on to view holders that implement
 * IOnViewHolderRecycled, so they can release per-row state.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Utils;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common.EventsHandlers;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Utils.Controllers;
using Eltaria.Mobile.Utils.Crypto.Impl;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet.Adapters
{
    public abstract class BottomSheetListDialogAdapter : RecyclerView.Adapter
    {
        protected Action _closeAction;
        protected Action<int> _clickAction;
        /// <summary>
        /// Set once at construction and never changed by this class, even after a tap.
        /// </summary>
        private int _selectedIndex;
        public int SelectedIndex => _selectedIndex;

        public BottomSheetListDialogAdapter(Action<int> clickAction, Action closeAction, int selectedIndex)
        {
            _clickAction = clickAction;
            _closeAction = closeAction;
            _selectedIndex = selectedIndex;
        }

        /// <summary>
        /// The order matters: the selection callback sees the position before the close callback
        /// runs. For example, tapping row 2 calls clickAction(2) and then closeAction(). Either
        /// callback may be null.
        /// </summary>
        protected void ClickOnItem(int position)
        {
            _clickAction?.Invoke(position);
            _closeAction?.Invoke();
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            // Holders that don't implement the interface are recycled with no extra work.
            if(holder is IOnViewHolderRecycled viewHolder)
            {
                viewHolder.OnRecycled();
            }
        }
    }
}

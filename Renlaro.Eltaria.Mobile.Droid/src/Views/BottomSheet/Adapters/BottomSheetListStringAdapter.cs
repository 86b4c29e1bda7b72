/*
 * Shows a list of strings as single-choice rows in a bottom sheet. Every row is inflated from one
 * layout and bound with its text and with whether its position equals the base class's selected
 * index. Each row is wired so that a tap goes through the base ClickOnItem to the caller's click
 * and close callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class BottomSheetListStringAdapter : BottomSheetListDialogAdapter
    {
        private readonly List<string> _items;

        public BottomSheetListStringAdapter(List<string> items, 
            Action<int> clickAction, int positionOfSelectedOption,
             Action CloseBottomSheetListDialog) : base(clickAction,CloseBottomSheetListDialog, positionOfSelectedOption)
        {
            _items = items;
        }

        public override int ItemCount => _items.Safe().Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // RecyclerView only asks for positions in 0..ItemCount-1, so ElementAt stays within
            // the list.
            var item = _items.ElementAt(position);
            var bottomSheetListCategoryViewHolder = (BottomSheetListStringViewHolder)holder;
            // Only the row equal to SelectedIndex is highlighted. For example, a
            // positionOfSelectedOption of 1 highlights the second string, and a value outside the
            // list highlights none.
            bottomSheetListCategoryViewHolder.Bind(item, position == SelectedIndex);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the layout resource id returned by GetItemViewType, so it goes straight
            // to Inflate. Passing false for attachToRoot lets RecyclerView add the view itself.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new BottomSheetListStringViewHolder(itemView, ClickOnItem);
        }

        public override int GetItemViewType(int position)
        {
            // All rows share one layout, and its resource id doubles as the view type.
            return Resource.Layout.BottomSheetListItem;
        }
    }
}

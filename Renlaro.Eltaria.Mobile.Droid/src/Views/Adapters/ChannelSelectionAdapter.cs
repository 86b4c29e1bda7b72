/*
 * Binds channel rows in a selectable recycler list, with a checkbox per row. On bind, each row's
 * label is restyled, the checkbox is tinted from the theme, and the box's checked state is matched
 * by Id against SelectedChannels. On tap, the box flips and the channel is handed to the click
 * handler supplied at construction. The list is only read here, so keeping it in step with taps is
 * up to that handler.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Bindings;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Theme;
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Channel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    [Register("renlaro.eltaria.mobile.droid.views.adapters.ChannelSelectionAdapter")]
    internal class ChannelSelectionAdapter : StaticBindableRecyclerAdapter
    {
        private EventHandler<ChannelSdo> OnItemAdapterClick;

        public List<ChannelSdo> SelectedChannels { get; set; }

        public ChannelSelectionAdapter( EventHandler<ChannelSdo> itemClick, IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            OnItemAdapterClick = itemClick;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);
            var viewHolder = (IMvxRecyclerViewHolder)holder;
            viewHolder.DataContext = item;

            // Recycled holders are bound many times; detaching first keeps each holder at one
            // subscription per event, since removing a handler that was never added does nothing.
            viewHolder.Click -= OnItemViewClick;
            viewHolder.LongClick -= OnItemViewLongClick;

            viewHolder.Click += OnItemViewClick;
            viewHolder.LongClick += OnItemViewLongClick;

            if (item is ChannelSdo)
            {
                var nameText = holder.ItemView.FindViewById<TextView>(Resource.Id.itemSelectionLabel);
                // The label is formatted on every bind because a recycled row may carry styling
                // from an earlier item.
                ThemeHelper.FormatViewText(nameText, TypefaceStyle.Normal, 15f);

                var checkBox = holder.ItemView.FindViewById<CheckBox>(Resource.Id.itemSelectionCheckBox);
                checkBox.ButtonTintList = ColorStateList.ValueOf(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
                checkBox.Enabled = true;

                var channel = item as ChannelSdo;
                // A null SelectedChannels makes both tests null, so neither branch runs and the
                // box keeps its previous state. Example: a selected Id 3 and an unchecked row for
                // Id 3 gives a checked box; a checked row whose Id is absent is unchecked.
                if (SelectedChannels?.Any(u => u.Id == channel.Id) == true && !checkBox.Checked)
                {
                    checkBox.Checked = true;
                }
                else if (SelectedChannels?.Any(u => u.Id == channel.Id) == false && checkBox.Checked)
                {
                    checkBox.Checked = false;
                }
            }
        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            base.OnItemViewClick(sender, e);
            var item = (sender as MvxRecyclerViewHolder)?.DataContext;

            if (item is ChannelSdo channel)
            {
                var checkBox = ((MvxRecyclerViewHolder)sender).ItemView.FindViewById<CheckBox>(Resource.Id.itemSelectionCheckBox);
                // The box flips after the base click logic has run, and the handler then receives
                // the channel with the box already showing its new state.
                checkBox.Checked = !checkBox.Checked;
                OnItemAdapterClick.Invoke(sender, channel);
            }
        }
    }
}

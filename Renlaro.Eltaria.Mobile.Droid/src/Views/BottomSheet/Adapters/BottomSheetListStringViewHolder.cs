/*
 * Holds one bottom-sheet option row: a label whose text color follows a selected flag, and a tap
 * handler that reports the row's adapter position. The constructor applies the default theme
 * colors and subscribes to the row click once for the holder's lifetime. Bind then sets the text
 * and selection each time the holder is reused. The IsSelected setter repaints the label only when
 * the value actually changes.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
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
    public class BottomSheetListStringViewHolder : RecyclerView.ViewHolder
    {
        private Action<int> _clickListener;
        private bool _isSelected;

        private TextView Label { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {   if (_isSelected != value) {
                    _isSelected = value;
                    ChangeLabelState();
                }
            }
        }

        public BottomSheetListStringViewHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            itemView.Click += ViewHolderClicked;
            Label = itemView.FindViewById<TextView>(Resource.Id.optionTextView);
            Label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            itemView.FindViewById<View>(Resource.Id.separadorView).SetBackgroundColor(ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
        }

        private void ViewHolderClicked(object sender, EventArgs e)
        {
            // Highlights the tapped row at once, before the adapter's callbacks run.
            IsSelected = true;
            // BindingAdapterPosition is the row's current position in the adapter, which the
            // adapter passes on as the chosen index.
            _clickListener.Invoke(BindingAdapterPosition);
        }

        public void Bind(string item, bool isSelected)
        {
            Label.Text = item;
            IsSelected = isSelected;
        }

        /// <summary>
        /// Selected rows use the theme's button color, and all others use the normal foreground
        /// color.
        /// </summary>
        void ChangeLabelState()
        {
            if (IsSelected)
            {
                Label.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                Label.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            }
            else
            {
                Label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                Label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            }
        }
    }
}

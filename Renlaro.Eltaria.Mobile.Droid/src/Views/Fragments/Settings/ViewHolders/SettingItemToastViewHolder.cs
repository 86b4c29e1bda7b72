/*
 * A settings list row that shows a toast preference as a label and a switch. Taps on the row and
 * on the switch both go to the same listener call with the row's adapter position. The switch's
 * own tap is undone, so the visible state changes only when the view model raises a change for
 * IsAllowed, which flips the switch. Bind subscribes to the item's PropertyChanged and OnRecycled
 * unsubscribes, so Bind must run before OnRecycled.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders
{
    public class SettingItemToastViewHolder : SettingItemBaseViewHolder, IOnViewHolderRecycled
    {
        private SettingToastItemViewModel _viewModel;
        private ISettingItemClickListener _clickListener;

        public SettingItemToastViewHolder(View itemView, ISettingItemClickListener clickListener) 
        : base(itemView)
        {
            _clickListener = clickListener;
            Label = itemView.FindViewById<TextView>(Resource.Id.tvData);
            Switch = itemView.FindViewById<Switch>(Resource.Id.switchSetting);
            // The row and the switch report through the same OnSettingClicked call, so the
            // listener cannot tell which was tapped.
            ItemView.Click += ViewHolderClicked;
            Switch.Click += SwitchClicked;
            ThemeHelper.FormatViewText(Label, TypefaceStyle.Normal, 15);
            ThemeHelper.FormatSwitch(Switch);
        }

        private void ViewHolderClicked(object sender, EventArgs e)
        {
            _clickListener.OnSettingClicked(AdapterPosition);
        }

        private void SwitchClicked(object sender, EventArgs e)
        {
            //on purpose to toggle the value again
            Switch.Checked = !Switch.Checked;
            // By now the switch shows its pre-tap state again, and the listener decides whether
            // the value changes.
            _clickListener.OnSettingClicked(AdapterPosition);
        }
        
        public override void Bind(global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings.SettingBaseItemViewModel viewModel)
        {
            // The cast throws if any other setting item type is bound to this holder.
            _viewModel = (SettingToastItemViewModel) viewModel;
            _viewModel.PropertyChanged += ItemViewModelPropertyChanged;

            Label.Text = _viewModel.ToastPreference.Text;
            // Sets the initial state from the view model. Later changes arrive only through
            // ItemViewModelPropertyChanged.
            Switch.Checked = _viewModel.IsAllowed;
        }

        private void ItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SettingToastItemViewModel.IsAllowed))
            {
                // Inverts the current state rather than copying IsAllowed, so the switch stays in
                // step only while each IsAllowed event matches one real change. For example, the
                // switch is on and IsAllowed turns false, so the switch goes off.
                Switch.Checked = !Switch.Checked;
            }
        }
        
        /// <summary>
        /// Detaches from the old item so a recycled row no longer reacts to changes of the item it
        /// showed before.
        /// </summary>
        public void OnRecycled()
        {
            _viewModel.PropertyChanged -= ItemViewModelPropertyChanged;
        }

        public TextView Label { get; set; }
        public Switch Switch { get; set; }
    }
}

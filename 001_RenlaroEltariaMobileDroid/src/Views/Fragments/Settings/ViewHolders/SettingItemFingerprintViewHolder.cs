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
    /// <summary>
    /// Row of the fingerprint setting: its label and a switch following whether the fingerprint is
    /// allowed; a row tap and a switch tap are both sent to the listener as a setting click.
    /// </summary>
    public class SettingItemFingerprintViewHolder : SettingItemBaseViewHolder, IOnViewHolderRecycled
    {
        private SettingFingerprintItemViewModel _viewModel;
        private readonly ISettingItemClickListener _clickListener;

        public SettingItemFingerprintViewHolder(View itemView, ISettingItemClickListener clickListener)
        : base(itemView)
        {
            _clickListener = clickListener;
            Label = itemView.FindViewById<TextView>(Resource.Id.tvData);
            Switch = itemView.FindViewById<Switch>(Resource.Id.switchSetting);
            ItemView.Click += (sender, e) => _clickListener.OnSettingClicked(AdapterPosition);
            Switch.Click += SwitchClicked;
            ThemeHelper.FormatViewText(Label, TypefaceStyle.Normal, 15);
            ThemeHelper.FormatSwitch(Switch);
        }

        private void SwitchClicked(object sender, EventArgs e)
        {
            // The switch follows the value the setting takes, not the tap.
            Switch.Checked = !Switch.Checked;
            _clickListener.OnSettingClicked(AdapterPosition);
        }

        public override void Bind(SettingBaseItemViewModel viewModel)
        {
            OnRecycled();
            _viewModel = (SettingFingerprintItemViewModel)viewModel;
            _viewModel.PropertyChanged += ItemViewModelPropertyChanged;

            Label.Text = _viewModel.Label;
            Switch.Checked = _viewModel.IsAllowed;
        }

        private void ItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SettingFingerprintItemViewModel.IsAllowed))
                Switch.Checked = _viewModel.IsAllowed;
        }

        public void OnRecycled()
        {
            if (_viewModel != null)
                _viewModel.PropertyChanged -= ItemViewModelPropertyChanged;
            _viewModel = null;
        }

        public TextView Label { get; set; }
        public Switch Switch { get; set; }
    }
}

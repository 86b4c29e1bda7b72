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
    /// Row holding a label and a switch for one on/off setting (the fingerprint setting too); a row
    /// tap and a switch tap are both sent to the listener as the same setting click, and the switch
    /// follows the setting's value.
    /// </summary>
    public class SettingItemBooleanViewHolder : SettingItemBaseViewHolder, IOnViewHolderRecycled
    {
        private SettingBaseItemViewModel _viewModel;
        private readonly ISettingItemClickListener _clickListener;

        public SettingItemBooleanViewHolder(View itemView, ISettingItemClickListener clickListener)
        : base(itemView)
        {
            _clickListener = clickListener;
            Label = itemView.FindViewById<TextView>(Resource.Id.tvData);
            Switch = itemView.FindViewById<Switch>(Resource.Id.switchSetting);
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
            // The tap already flipped the switch; it is put back and follows the value the
            // setting takes.
            Switch.Checked = !Switch.Checked;
            _clickListener.OnSettingClicked(AdapterPosition);
        }

        public override void Bind(SettingBaseItemViewModel viewModel)
        {
            if (_viewModel != null)
                _viewModel.PropertyChanged -= ItemViewModelPropertyChanged;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += ItemViewModelPropertyChanged;

            Label.Text = Setting.Label;
            Switch.Checked = Setting.IsAllowed;
        }

        private void ItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SettingBooleanItemViewModel.IsAllowed))
                Switch.Checked = Setting.IsAllowed;
        }

        public void OnRecycled()
        {
            if (_viewModel != null)
                _viewModel.PropertyChanged -= ItemViewModelPropertyChanged;
            _viewModel = null;
        }

        // The label and value of the row's setting, a plain on/off setting or the fingerprint one.
        private (string Label, bool IsAllowed) Setting => _viewModel switch
        {
            SettingBooleanItemViewModel setting => (setting.Label, setting.IsAllowed),
            SettingFingerprintItemViewModel fingerprint => (fingerprint.Label, fingerprint.IsAllowed),
            _ => default
        };

        public TextView Label { get; set; }
        public Switch Switch { get; set; }
    }
}

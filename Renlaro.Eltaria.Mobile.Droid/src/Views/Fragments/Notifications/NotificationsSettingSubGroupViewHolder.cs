/*
 * Shows one sub-group row in a notification settings list. The constructor finds the label, the
 * state label and the selector icon. It tints the icon with the theme button colour, sets both
 * texts to normal style at size 15, and wires a row click that reports the holder's adapter
 * position to the listener passed in. Bind fills the row from a view model that must be a
 * SettingSubGroupItemViewModel, and hides the state text when there is nothing to show.
 */
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    public class NotificationsSettingSubGroupViewHolder : SettingItemBaseViewHolder
    {
        INotificationsSettingItemClickListener _clickListener;

        public NotificationsSettingSubGroupViewHolder(View itemView, INotificationsSettingItemClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            // Subscribed once here rather than in Bind, so rebinding a recycled holder never adds
            // a second handler.
            itemView.Click += ViewHolderClicked;

            Label = itemView.FindViewById<TextView>(Resource.Id.subSettingLabelTextView);
            StateLabel = itemView.FindViewById<TextView>(Resource.Id.subSettingStateTextView);
            var selector = itemView.FindViewById<ImageView>(Resource.Id.subMenuSelectorImageView);
            selector.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);

            ThemeHelper.FormatViewText(Label, Android.Graphics.TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(StateLabel, Android.Graphics.TypefaceStyle.Normal, 15);
        }

        void ViewHolderClicked(object sender, EventArgs e)
        {
            // AdapterPosition is read at tap time and can be -1 when the holder is not bound;
            // NotificationsSettingsItemsAdapter.OnSettingClicked ignores negative positions.
            _clickListener.OnSettingClicked(AdapterPosition);
        }

        public override void Bind(SettingBaseItemViewModel viewModel)
        {
            // The cast throws InvalidCastException for any other view model type;
            // NotificationsSettingsItemsAdapter creates this holder only for the sub-group cell
            // layout, which it picks for SubGroupSetting items.
            var subGroupViewModel = (SettingSubGroupItemViewModel)viewModel;
            Label.Text = subGroupViewModel.Label;

            // A null or empty StateLabel collapses the view to Gone so it takes no space.
            // Otherwise the text is set and the view made Visible again, because a recycled holder
            // may have been hidden by an earlier bind.
            if (!string.IsNullOrEmpty(subGroupViewModel.StateLabel))
            {
                StateLabel.Text = subGroupViewModel.StateLabel;
                StateLabel.Visibility = ViewStates.Visible;

            }
            else
                StateLabel.Visibility = ViewStates.Gone;
        }

        public TextView Label { get; set; }
        public TextView StateLabel { get; set; }
    }
}

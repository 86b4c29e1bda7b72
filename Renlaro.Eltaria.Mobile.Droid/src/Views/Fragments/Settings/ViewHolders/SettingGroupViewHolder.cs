/*
 * Draws a settings group row and, from the group's IsExpanded flag, shows either a tinted chevron
 * or a nested list of the group's settings. The click handler, the styling and the nested list's
 * layout manager are set once per holder in the constructor; Bind only switches what is visible
 * and, when expanded, attaches a new SettingsItemsAdapter over the group's Items.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders
{
    /// <summary>
    /// One group of the settings screen: its title, a chevron while collapsed, and the list of its
    /// settings while expanded. A tap on the row is handed to the listener.
    /// </summary>
    public class SettingGroupViewHolder : RecyclerView.ViewHolder
    {
        private readonly ISettingGroupClickListener _clickListener;

        public SettingGroupViewHolder(View itemView, ISettingGroupClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            // Subscribed once per holder, so rebinding to other groups never stacks handlers; the
            // listener gets the holder itself and can read its current position.
            itemView.Click += (sender, e) => _clickListener.OnGroupClicked(this);
            SettingGroupTitle = itemView.FindViewById<TextView>(Resource.Id.setting_group_title);
            SettingGroupItems = itemView.FindViewById<RecyclerView>(Resource.Id.setting_items_recycler);
            Chevron = itemView.FindViewById<ImageView>(Resource.Id.chevron_setting);

            ThemeHelper.FormatViewTitle(SettingGroupTitle, 17);
            itemView.FindViewById<View>(Resource.Id.settings_separator).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            SettingGroupItems.SetLayoutManager(new CatchExceptionLinearLayoutManager(SettingGroupItems.Context));
        }

        public TextView SettingGroupTitle { get; }
        public RecyclerView SettingGroupItems { get; }
        public ImageView Chevron { get; }

        public void Bind(SettingGroupViewModel settingGroup)
        {
            SettingGroupTitle.Text = settingGroup.Title;
            // A collapsed bind returns without detaching the nested list's adapter, so an adapter
            // from an earlier expanded bind stays attached but hidden.
            if (!settingGroup.IsExpanded)
            {
                SettingGroupItems.Visibility = ViewStates.Gone;
                Chevron.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
                Chevron.Visibility = ViewStates.Visible;
                return;
            }

            // A new adapter on every expanded bind, so a recycled holder never keeps the items of
            // the group it showed before.
            SettingGroupItems.SetAdapter(new SettingsItemsAdapter(settingGroup.Items));
            SettingGroupItems.Visibility = ViewStates.Visible;
            Chevron.Visibility = ViewStates.Gone;
        }
    }
}

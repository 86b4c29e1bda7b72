/*
 * Renders one collapsible group of notification settings as a list row. The constructor looks up
 * and styles the title, separator, nested item list and chevron once, and hooks a row tap that
 * hands this holder to the click listener. Bind then shows either the collapsed state, with a
 * tinted chevron and no item list, or the expanded state, with a nested list of the group's items
 * and no chevron.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    public class NotificationsSettingGroupViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        public TextView SettingGroupTitle { get; set; }
        public RecyclerView SettingGroupItems { get; set; }
        public View SettingGroupSeparator { get; set; }
        public ImageView Chevron { get; set; }
        /// <summary>
        /// Supplied by whoever creates the holder; every tap on the row is forwarded to it with
        /// this holder as the argument.
        /// </summary>
        private INotificationSettingGroupClickListener _clickListener;

        public NotificationsSettingGroupViewHolder(View itemView, INotificationSettingGroupClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            // Subscribed only in the constructor, so rebinding the same holder to other groups
            // does not stack click handlers.
            itemView.Click += ViewHolderClicked;
            SettingGroupTitle = itemView.FindViewById<TextView>(Resource.Id.setting_group_title);
            SettingGroupItems = itemView.FindViewById<RecyclerView>(Resource.Id.setting_items_recycler);
            SettingGroupSeparator = itemView.FindViewById<View>(Resource.Id.settings_separator);
            Chevron = itemView.FindViewById<ImageView>(Resource.Id.chevron_setting);

            ThemeHelper.FormatViewTitle(SettingGroupTitle, 17);
            SettingGroupSeparator.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            // The nested list needs a layout manager before any adapter set in Bind can lay out
            // its items.
            SettingGroupItems.SetLayoutManager(new CatchExceptionLinearLayoutManager(SettingGroupItems.Context));
        }

        private void ViewHolderClicked(object sender, System.EventArgs e)
        {
            _clickListener.OnGroupClicked(this);
        }
        public void Bind(SettingGroupViewModel settingGroup)
        {
            SettingGroupTitle.Text = settingGroup.Title;
            // Collapsed groups return early, so no adapter is built for their items; SrcIn tints
            // the chevron's shape with the theme's button colour.
            if (!settingGroup.IsExpanded)
            {
                SettingGroupItems.Visibility = ViewStates.Gone;
                Chevron.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
                Chevron.Visibility = ViewStates.Visible;
                return;
            }
            // A fresh adapter is built on every expanded bind, so the nested list shows
            // settingGroup.Items as passed in this call.
            SettingGroupItems.SetAdapter(new NotificationsSettingsItemsAdapter(settingGroup.Items));
            SettingGroupItems.Visibility = ViewStates.Visible;
            Chevron.Visibility = ViewStates.Gone;
        }

        public void OnRecycled()
        {
        }
    }
}

/*
 * Declares one callback that hands the clicked notifications setting group's view holder itself to
 * the listener.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners
{
    public interface INotificationSettingGroupClickListener
    {
        void OnGroupClicked(NotificationsSettingGroupViewHolder viewHolder);
    }
} 

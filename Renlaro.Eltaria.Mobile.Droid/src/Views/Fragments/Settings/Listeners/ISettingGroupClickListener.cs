/*
 * Declares one callback that hands the clicked setting group's view holder itself to the listener.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners
{
    public interface ISettingGroupClickListener
    {
        void OnGroupClicked(SettingGroupViewHolder viewHolder);
    }
}

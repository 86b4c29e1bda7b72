/*
 * Declares one callback reporting a clicked notification setting by its adapter position.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners
{
    public interface INotificationsSettingItemClickListener
    {
        void OnSettingClicked(int adapterPosition);
    }
}

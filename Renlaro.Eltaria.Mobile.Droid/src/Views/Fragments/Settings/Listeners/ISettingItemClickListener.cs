/*
 * Declares one callback reporting a clicked setting by its adapter position.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners
{
    public interface ISettingItemClickListener
    {
        void OnSettingClicked(int adapterPosition);
    }
}

using Android.Views;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders
{
    /// <summary>
    /// Row of a settings list; the items adapter hands each row the setting it shows.
    /// </summary>
    public abstract class SettingItemBaseViewHolder : RecyclerView.ViewHolder
    {
        protected SettingItemBaseViewHolder(View itemView) : base(itemView)
        {
        }

        public abstract void Bind(SettingBaseItemViewModel viewModel);
    }
}

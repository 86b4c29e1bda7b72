/*
 * Shows one settings group's items as a RecyclerView list. Each position's view type is a layout
 * resource id, and OnCreateViewHolder inflates that id and switches on it again to pick the
 * holder, so the two switches must cover the same cases. The adapter passes itself to every holder
 * as the click listener, and a holder reports its adapter position back to OnSettingClicked, which
 * runs that item's ToggleCommand.
 */
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings
{
    /// <summary>
    /// The settings of one group of the settings screen: a switch row for an on/off setting and for
    /// the fingerprint, a label row for an action; a tapped row runs its setting's ToggleCommand.
    /// </summary>
    public class SettingsItemsAdapter : RecyclerView.Adapter, ISettingItemClickListener
    {
        /// <summary>
        /// Kept by reference, not copied: every count and position is read from the view model's
        /// current collection.
        /// </summary>
        private readonly MvxObservableCollection<SettingBaseItemViewModel> _items;

        public SettingsItemsAdapter(MvxObservableCollection<SettingBaseItemViewModel> items)
        {
            _items = items;
        }

        public override int ItemCount => _items.Safe().Count;

        public override int GetItemViewType(int position)
        {
            switch (_items.ElementAt(position).Type)
            {
                case SettingItemType.CommandSetting:
                    return Resource.Layout.settings_fragment_item_command_cell;
                default:
                    // Any type other than CommandSetting falls here, so a new SettingItemType
                    // would also get the switch layout.
                    return Resource.Layout.settings_fragment_item_boolean_cell;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is the row's layout id.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            switch (viewType)
            {
                case Resource.Layout.settings_fragment_item_command_cell:
                    return new SettingItemCommandViewHolder(view, this);
                default:
                    return new SettingItemBooleanViewHolder(view, this);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((SettingItemBaseViewHolder)holder).Bind(_items.ElementAt(position));
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            // Holders without IOnViewHolderRecycled get no callback; base.OnViewRecycled runs
            // first either way.
            if (holder is IOnViewHolderRecycled recycled)
                recycled.OnRecycled();
        }

        public void OnSettingClicked(int adapterPosition)
        {
            // A holder whose row was removed or not yet laid out reports -1
            // (RecyclerView.NoPosition); returning here keeps ElementAt from throwing
            // ArgumentOutOfRangeException.
            if (adapterPosition < 0)
                return;
            _items.ElementAt(adapterPosition).ToggleCommand.Execute();
        }
    }
}

/*
 * Shows one row per SettingGroupViewModel, using SettingGroupViewHolder cells that report taps
 * back to this adapter. Replacing Groups or changing its contents redraws the whole list. A tap
 * flips the group's IsExpanded flag and rebinds just that row.
 */
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings
{
    /// <summary>
    /// The groups of the settings screen, one row each; a tap on a group opens or folds it.
    /// </summary>
    public class SettingsFragmentAdapter : RecyclerView.Adapter, ISettingGroupClickListener
    {
        private MvxObservableCollection<SettingGroupViewModel> _groups;

        /// <summary>
        /// The groups shown; a new collection (the screen's SettingsGroups) redraws the list.
        /// </summary>
        public MvxObservableCollection<SettingGroupViewModel> Groups
        {
            get => _groups;
            set
            {
                // The old collection is unsubscribed before the new one is stored, so a replaced
                // list can no longer redraw this adapter.
                if (_groups != null)
                    _groups.CollectionChanged -= GroupsCollectionChanged;
                _groups = value;
                if (_groups != null)
                    _groups.CollectionChanged += GroupsCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => _groups.Safe().Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.settings_fragment_group_cell, parent, false);
            return new SettingGroupViewHolder(view, this);
        }

        /// <summary>
        /// Row positions follow the collection's order, and ElementAt picks the group for the bound
        /// row.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((SettingGroupViewHolder)holder).Bind(_groups.ElementAt(position));
        }

        public void OnGroupClicked(SettingGroupViewHolder viewHolder)
        {
            // AdapterPosition is negative, such as -1, when the row no longer has a bound
            // position; the tap is then dropped.
            var position = viewHolder.AdapterPosition;
            if (position < 0)
                return;
            var group = _groups.ElementAt(position);
            group.IsExpanded = !group.IsExpanded;
            // Only this row is rebound; a tap on the third row, for example, flips the group at
            // position 2 and redraws row 2.
            NotifyItemChanged(position);
        }

        private void GroupsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change, whether an add, a removal or a move, redraws every row.
            NotifyDataSetChanged();
        }
    }
}

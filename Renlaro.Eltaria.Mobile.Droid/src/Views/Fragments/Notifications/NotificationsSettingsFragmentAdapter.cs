/*
 * Adapts a collection of settings groups to a RecyclerView, one
 * NotificationsSettingGroupViewHolder per group. Each holder is inflated from the group cell
 * layout and given this adapter as its click listener. Holders that implement
 * IOnViewHolderRecycled are told when they are recycled, and a group click only writes the
 * holder's position to the console.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SecondaryViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using System;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    public class NotificationsSettingsFragmentAdapter : RecyclerView.Adapter, Settings.Listeners.INotificationSettingGroupClickListener
    {
        MvxObservableCollection<SettingGroupViewModel> _settings;

        public NotificationsSettingsFragmentAdapter(MvxObservableCollection<SettingGroupViewModel> settings)
        {
            _settings = settings;
        }


        public override int ItemCount => _settings.Safe().Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // ElementAt walks the collection to the row's position, which must be below ItemCount
            // as RecyclerView guarantees for bound rows.
            var settingGroup = _settings.ElementAt(position);
            ((NotificationsSettingGroupViewHolder)holder).Bind(settingGroup);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row itself; the parent is
            // still passed so the layout's size parameters are kept.
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.settings_fragment_group_cell, parent, false);
            return new NotificationsSettingGroupViewHolder(view, this);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            // Only holders that implement IOnViewHolderRecycled get OnRecycled; the base call runs
            // for every holder first.
            if (holder is IOnViewHolderRecycled recycled)
                recycled.OnRecycled();
        }

        public void OnGroupClicked(NotificationsSettingGroupViewHolder viewHolder)
        {
            // Logs the position only; nothing is navigated to or changed.
            Console.WriteLine(viewHolder.AdapterPosition);
        }
    }
}

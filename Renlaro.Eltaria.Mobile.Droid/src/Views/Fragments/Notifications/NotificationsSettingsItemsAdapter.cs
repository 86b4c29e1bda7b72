/*
 * Holds two RecyclerView adapters and one holder. NotificationsSettingsItemsAdapter maps each
 * setting item's Type to a layout resource id and uses that id both as the view type and as the
 * layout to inflate. It then builds the matching holder with itself as click listener, and a click
 * that comes back with a position runs that item's ToggleCommand. DndDurationItemsAdapter lists
 * duration strings for a bottom-sheet list and marks the row at IndexOfSelectedOption. A row click
 * reports the position to the parent fragment and then runs the close callback.
 * DndDurationItemsViewHolder labels each duration with an hour or hours word and colours its two
 * selector views by selection.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SecondaryViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    public class NotificationsSettingsItemsAdapter : RecyclerView.Adapter, ISettingItemClickListener, INotificationsSettingItemClickListener
    {
        MvxObservableCollection<SettingBaseItemViewModel> _items;

        public NotificationsSettingsItemsAdapter(MvxObservableCollection<SettingBaseItemViewModel> items)
        {
            _items = items;
        }

        public override int ItemCount => _items.Safe().Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items.ElementAt(position);

            ((SettingItemBaseViewHolder)holder).Bind(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is already a layout resource id from GetItemViewType, so it is inflated
            // directly and then matched to a holder class.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.settings_fragment_item_boolean_cell:
                    return new SettingItemBooleanViewHolder(view, this);
                case Resource.Layout.settings_fragment_item_toast_cell:
                    return new SettingItemToastViewHolder(view, this);
                case Resource.Layout.settings_fragment_item_command_cell:
                    return new SettingItemCommandViewHolder(view, this);
                case Resource.Layout.settings_fragment_sub_group_cell:
                    return new NotificationsSettingSubGroupViewHolder(view, this);
                default:
                    return null;
            }
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (holder is IOnViewHolderRecycled recycled)
                recycled.OnRecycled();
        }

        public override int GetItemViewType(int position)
        {
            var item = _items.ElementAt(position);
            // The returned layout id doubles as the view type. For example, a SubGroupSetting item
            // yields settings_fragment_sub_group_cell, which OnCreateViewHolder turns into a
            // NotificationsSettingSubGroupViewHolder.
            switch (item.Type)
            {
                case SettingItemType.BooleanSetting:
                    return Resource.Layout.settings_fragment_item_boolean_cell;
                case SettingItemType.ToastSetting:
                    return Resource.Layout.settings_fragment_item_toast_cell;
                case SettingItemType.CommandSetting:
                    return Resource.Layout.settings_fragment_item_command_cell;
                case SettingItemType.SubGroupSetting:
                    return Resource.Layout.settings_fragment_sub_group_cell;
                default:
                    return Resource.Layout.settings_fragment_item_label_cell;
            }
        }

        public void OnSettingClicked(int adapterPosition)
        {
            // Uses the position passed by the holder, which is read at tap time, so the lookup
            // matches the current item order; a holder that has no position (-1) is ignored.
            if (adapterPosition < 0)
                return;
            var item = _items.ElementAt(adapterPosition);
            // Every click routed here runs the item's ToggleCommand whatever the item type; what
            // that command does is up to the view model.
            item.ToggleCommand.Execute();
        }
    }

    public class DndDurationItemsAdapter : RecyclerView.Adapter
    {
        List<string> _items;
        NotificationsSettingsDetailFragment Parent;
        /// <summary>
        /// Public and compared with each row position in OnBindViewHolder. ClickOnItem never
        /// changes it, so the highlight moves only if the owner sets it and rebinds.
        /// </summary>
        public int IndexOfSelectedOption;
        Action _closeBottomSheetListDialog;

        /// <summary>
        /// positionOfSelectedOption is a row index into items; a value outside the list highlights
        /// no row.
        /// </summary>
        public DndDurationItemsAdapter(List<string> items, NotificationsSettingsDetailFragment parentFragment, int positionOfSelectedOption, Action CloseBottomSheetListDialog)
        {
            _items = items;
            Parent = parentFragment;
            IndexOfSelectedOption = positionOfSelectedOption;
            _closeBottomSheetListDialog = CloseBottomSheetListDialog;
        }

        public override int ItemCount => _items.Safe().Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items.ElementAt(position);
            bool isselected = position == IndexOfSelectedOption;
            ((DndDurationItemsViewHolder)holder).Bind(item, isselected);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Every row uses the same layout, the settings_dnd_options_cell id returned by
            // GetItemViewType.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new DndDurationItemsViewHolder(view, ClickOnItem);
        }

        void ClickOnItem(int position)
        {
            Parent.DndDurationOptionClicked(position);
            // The parent fragment gets the chosen position before the dialog is closed, so it
            // handles the choice while the list is still shown.
            _closeBottomSheetListDialog();
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (holder is IOnViewHolderRecycled recycled)
                recycled.OnRecycled();
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.settings_dnd_options_cell;
        }
    }

    public class DndDurationItemsViewHolder : RecyclerView.ViewHolder
    {
        Action<int> _clickListener;
        public TextView Label { get; set; }
        public View LeftSelector { get; set; }
        public View RightSelector { get; set; }
        public bool IsSelected { get; set; }

        public DndDurationItemsViewHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            itemView.Click += ViewHolderClicked;
            Label = itemView.FindViewById<TextView>(Resource.Id.dndOptionsTextView);
            Label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            LeftSelector = itemView.FindViewById<View>(Resource.Id.leftDndOptionsSelectorView);
            RightSelector = itemView.FindViewById<View>(Resource.Id.rightDndOptionsSelectorView);
        }

        void ViewHolderClicked(object sender, System.EventArgs e)
        {
            // Sets IsSelected without calling ChangeSelectorState, so the selector colours stay as
            // they are until the next Bind, which overwrites IsSelected with the adapter's value.
            IsSelected = true;
            _clickListener.Invoke(AdapterPosition);
        }

        public void Bind(string item, bool isSelected)
        {
            int hoursCount;
            // A string that does not parse leaves hoursCount at 0 and takes the plural branch. For
            // example, "1" becomes "1 " plus Ui.HourLabel, while "2" or "8" gets Ui.HoursLabel.
            int.TryParse(item, out hoursCount);
            if (hoursCount == 1)
            {
                Label.Text = item + " " + Ui.HourLabel;
            }
            else
            {
                Label.Text = item + " " + Ui.HoursLabel;
            }

            // Taking the selection from the adapter on every bind keeps a recycled holder from
            // showing an earlier row's highlight.
            IsSelected = isSelected;
            ChangeSelectorState();
        }

        private void ChangeSelectorState()
        {
            // Both selector views always get the same colour: the theme button colour when
            // selected, the dark gray view colour otherwise.
            if (IsSelected)
            {
                LeftSelector.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                RightSelector.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            }
            else
            {
                LeftSelector.SetBackgroundColor(ThemeService.Instance.ViewDarkGrayColor.ToAndroidColor());
                RightSelector.SetBackgroundColor(ThemeService.Instance.ViewDarkGrayColor.ToAndroidColor());
            }

        }
    }
}

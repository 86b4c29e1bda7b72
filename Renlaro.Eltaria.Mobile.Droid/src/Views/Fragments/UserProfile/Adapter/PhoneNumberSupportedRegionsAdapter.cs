/*
 * Shows a list of phone regions in a RecyclerView and highlights the row at indexOfSelected. Each
 * region is a tuple of three strings. When a row is tapped, the view holder's click calls
 * ClickOnItem with the row's position. ClickOnItem stores that index in the adapter and in the
 * fragment's indexSelectedFromRegionPicker, then runs the callback that closes the sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile.ViewHolder;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile.Adapter
{
    public class PhoneNumberSupportedRegionsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The view holder's Bind reads the tuple items as shortName, callingCode and icon, and
        /// ItemCount follows this list's count.
        /// </summary>
        private List<(string, string, string)> _regions;
        /// <summary>
        /// Each position being bound is compared with this value, so row 0 is highlighted until a
        /// row is tapped.
        /// </summary>
        public int indexOfSelected = 0;
        private UserProfileMyAccountFragment _userProfileMyAccountFragment;
        private Action _closeBottomSheetListDialog;

        public PhoneNumberSupportedRegionsAdapter(List<(string, string, string)> regions, UserProfileMyAccountFragment userProfileMyAccountFragment, Action CloseBottomSheetListDialog)
        {
            _regions = regions;
            _userProfileMyAccountFragment = userProfileMyAccountFragment;
            _closeBottomSheetListDialog = CloseBottomSheetListDialog;
        }

        public override int ItemCount => _regions.Count;

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var region = _regions.ElementAt(position);
            ((PhoneNumberSupportedRegionsViewHolder)holder).Bind(region, position == indexOfSelected);
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView attaches the row itself; ClickOnItem
            // is passed so the holder can report its position.
            return new PhoneNumberSupportedRegionsViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.telephone_country_code_item, parent, false), ClickOnItem);
        }

        private void ClickOnItem(int index)
        {
            // Only the tapped holder repaints itself; other rows read the new index when they are
            // next bound.
            indexOfSelected = index;
            _userProfileMyAccountFragment.indexSelectedFromRegionPicker = index;
            _closeBottomSheetListDialog();
        }

        public override void OnViewRecycled(Object holder)
        {
            base.OnViewRecycled(holder);

            // Only holders that implement IOnViewHolderRecycled get the callback; other holders
            // are passed through with no extra work.
            if (holder is IOnViewHolderRecycled onRecycledHandler)
            {
                onRecycledHandler.OnRecycled();
            }
        }
    }
}

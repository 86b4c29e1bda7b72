/*
 * Feeds a list of (countryCode, region, cityCode) tuples into a RecyclerView, one row per tuple,
 * and marks the row whose position equals indexOfSelected as selected. Each view holder gets
 * ClickOnItem as its tap callback. A tap stores the index both here and in the edit fragment's
 * indexSelectedFromRegionPicker, then runs the close action the caller passed in.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.ViewHolder;
using Android.Views;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.Adapter
{
    public class PhoneNumberSupportedRegionsAdapter : RecyclerView.Adapter
    {
        private List<(string countryCode, string region, string cityCode)> _regions;

        /// <summary>
        /// Starts at 0, so the first region shows as selected until a row is tapped; the fragment's
        /// own index is never read here.
        /// </summary>
        public int indexOfSelected = 0;
        NewUserProfileEditFragment _userProfileEditFragment;
        
		Action _closeBottomSheetListDialog;


        public PhoneNumberSupportedRegionsAdapter(
            List<(string countryCode, string region, string cityCode)> regions,
            NewUserProfileEditFragment userProfileEditFragment,
            Action CloseBottomSheetListDialog)
        {
            _regions = regions;
            _userProfileEditFragment = userProfileEditFragment;
            _closeBottomSheetListDialog = CloseBottomSheetListDialog;
        }

        public override int ItemCount => _regions.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var supportedRegion = _regions.ElementAt(position);
            (holder as PhoneNumberSupportedRegionsViewHolder).Bind(supportedRegion, position == indexOfSelected);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_account_supported_region, parent, false);
			// Every holder is created here with this type, which is why OnBindViewHolder can cast
			// to PhoneNumberSupportedRegionsViewHolder.
			return new PhoneNumberSupportedRegionsViewHolder(itemView, ClickOnItem);
        }

        private void ClickOnItem(int index)
        {
            indexOfSelected = index;
            _userProfileEditFragment.indexSelectedFromRegionPicker = index;

			// Runs after both indexes are stored, so code run by the close action already sees the
			// new choice.
			_closeBottomSheetListDialog(); 
		}


        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);

            // Only holders that implement IOnViewHolderRecycled are notified; any other holder is
            // recycled with no extra step.
            if (holder is IOnViewHolderRecycled onViewHolderRecycled)
            {
                onViewHolderRecycled.OnRecycled();
            }
        }
    }
}

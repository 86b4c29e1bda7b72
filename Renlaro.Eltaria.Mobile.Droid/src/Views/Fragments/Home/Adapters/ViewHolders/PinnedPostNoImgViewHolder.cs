/*
 * Binds a pinned feed post without images through BasePostV2ViewHolder's shared binding. The view
 * constructor points the inherited campaign, user label, separator, user image and social-action
 * fields at the pinned-layout views. Unlike the multi-image holder, it sets no post background.
 * Bind calls the base bind and logs any exception through AppLogger. It neither rethrows nor
 * changes visibility, so a failed bind leaves the row as far as binding got.
 */
using System;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    internal class PinnedPostNoImgViewHolder : BasePostV2ViewHolder
    {
        /// <summary>
        /// Runtime activation constructor; no views are looked up here.
        /// </summary>
        public PinnedPostNoImgViewHolder(IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public PinnedPostNoImgViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, Action<PostMoblockViewModel> clickOnFirstCategory = null)
            : base(itemView, context, staticBindingSet, clickOnFirstCategory)
        {
            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.postCampaignPinnedContent);
            _campaignViewBorder = itemView.FindViewById<View>(Resource.Id.postCampaignPinnedView);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.postUsePinnedLabel);
            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.postUserPinnedSeparatorLabel);
            // This holder also assigns the inherited _userImage field, which the multi-image
            // holder leaves alone.
            _userImage = itemView.FindViewById<View>(Resource.Id.postUserImagePinned);
            _socialActions = itemView.FindViewById<SocialActionsV2View>(Resource.Id.social_actionsv2_view);
        }

        public override void Bind()
        {
            try
            {
                base.Bind();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
            }
        }
    }
}

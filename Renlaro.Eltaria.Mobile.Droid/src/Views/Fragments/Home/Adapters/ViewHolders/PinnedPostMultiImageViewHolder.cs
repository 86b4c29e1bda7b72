/*
 * Binds a pinned feed post that has several images, reusing the shared post binding from
 * BasePostV2ViewHolder. The view constructor looks up the pinned-layout campaign block, user
 * labels, image grid and social actions. It stores them in inherited fields and tints the post
 * card from the current theme. Bind hands off to the base class. If that throws, it logs the
 * exception and hides the image grid rather than letting the error escape to the caller.
 */
using System;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    class PinnedPostMultiImageViewHolder : BasePostV2ViewHolder
    {

        /// <summary>
        /// Image grid for the post; this class touches it only to hide it when binding fails.
        /// </summary>
        private ShowMoreImageGridLayoutView _imageMore;
        /// <summary>
        /// Activation constructor the Android runtime uses to wrap an existing Java object; this
        /// class looks up no views on this path.
        /// </summary>
        public PinnedPostMultiImageViewHolder(IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
            
        }

        public PinnedPostMultiImageViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, Action<PostMoblockViewModel> clickOnFirstCategory = null)
            : base(itemView, context, staticBindingSet, clickOnFirstCategory)
        {
            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.postCampaignPinnedContent);
            _campaignViewBorder = itemView.FindViewById<View>(Resource.Id.postCampaignPinnedView);
            _imageMore = itemView.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.imageViewLayout);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.postUserPinnedLabel);
            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.postUserPinnedSeparatorLabel);

            var postContent = itemView.FindViewById<FrameLayout>(Resource.Id.postContent);
            // The card background is the shapePost drawable, tinted with ThemeService's post
            // background colour so the card follows the active theme.
            var background = postContent.Context.GetDrawable(Resource.Drawable.shapePost);

            background.SetTint(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

            postContent.Background = background;
            _socialActions = itemView.FindViewById<Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall.SocialActionsV2View>(Resource.Id.social_actionsv2_view);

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
                // Only the image grid is hidden; the rest of the card keeps whatever the base bind
                // set before it failed.
                _imageMore.Visibility = ViewStates.Gone;
            }
        }
    }
}

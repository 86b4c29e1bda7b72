/*
 * Binds a home feed post that has no image. The constructor gives BasePostV2ViewHolder this
 * layout's user label, user image, separator, campaign and category views and the social actions
 * view. It also wires the first-category tap to ActionClickOnFirstCategory. Bind hands off to the
 * base binding and logs any exception it throws instead of letting it propagate. It always
 * initializes the social actions layout afterwards.
 */
using System;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.SubMoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.V2;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.V2;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Device.Sound;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.Users.Profile;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.MessageDialog;
using Eltaria.DataObject.Moblock;
using AndroidX.CardView.Widget;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Profiles.Profile;
using Eltaria.Mobile.Common.Services;
using Eltaria.DataObject.Statistics;
using Eltaria.Mobile.Core.ViewModels.Channel;
using Eltaria.Mobile.Core.ViewModels.Poll.V3;
using Android.Text.Style;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using Android.Net;
using Eltaria.DataObject.Post;
using MvvmCross;
using Eltaria.Mobile.Core.Services.Download;
using Eltaria.DataObject.Common;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    internal class PostNoImgViewHolder : BasePostV2ViewHolder
    {
        /// <summary>
        /// Runtime wrapper constructor for an existing Java object; none of the view lookups below
        /// run on this path.
        /// </summary>
        public PostNoImgViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public PostNoImgViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, System.Action<PostMoblockViewModel> clickOnFirstCategory = null) : base(itemView, context, staticBindingSet, clickOnFirstCategory)
        {
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.userTextView);
            // Unlike the multi-image holder, this layout also supplies a user image view.
            _userImage = itemView.FindViewById<View>(Resource.Id.userImage);

            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.separatorTextView);
            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.campaignLayout);
            _campaignViewBorder = itemView.FindViewById<View>(Resource.Id.campaignViewBorder);
            _firstCategoryLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.firstCatChannelTextLayout);

            // The tap is wired only when the category view is found; removing the handler first
            // keeps a single subscription.
            if (_firstCategoryLayout != null)
            {
                _firstCategoryLayout.Click -= ActionClickOnFirstCategory;
                _firstCategoryLayout.Click += ActionClickOnFirstCategory;
            }

            this._socialActions = itemView.FindViewById<SocialActionsV2View>(Resource.Id.socialActionsView);
        }

        public override void Bind()
        {
            try
            {
                // A failure in the base binding is logged and swallowed here, so the exception
                // does not reach the caller.
                base.Bind();
            }
            catch (System.Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
            finally
            {
                // Runs after both success and failure, so the social actions are initialized even
                // for a post that failed to bind.
                InitLayoutSocialActions();
            }
        }
    }
}

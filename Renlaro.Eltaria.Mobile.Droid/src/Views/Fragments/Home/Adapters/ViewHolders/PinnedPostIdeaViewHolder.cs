/*
 * View holder for pinned post-idea tiles that looks up only the campaign layout, campaign border
 * and social actions views, leaving the other base view fields null. Its Bind runs the base
 * binding but logs any exception instead of letting it reach the adapter.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Configuration;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using Exception = System.Exception;
using Random = System.Random;
using String = System.String;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    class PinnedPostIdeaViewHolder : BasePostV2ViewHolder
    {
        // Called when the renderer sets the view type
        public PinnedPostIdeaViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        // Called when the listview creates a new VH
        public PinnedPostIdeaViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, Action<PostMoblockViewModel> _clickOnFirstCategory = null) : base(itemView, context, staticBindingSet)
        {
            // Only these views are looked up; the author label, separator and image stay null, so
            // the base Bind skips their visibility changes.
            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.campaignLayout);
            _campaignViewBorder = itemView.FindViewById<View>(Resource.Id.campaignViewBorder);

            _socialActions = itemView.FindViewById<SocialActionsV2View>(Resource.Id.socialActions);
        }

        public override void Bind()
        {
            try {
                // A failure here is only logged; no fallback styling is applied, so the holder
                // keeps whatever the base binding had set before the exception.
                base.Bind();
            }
            catch (Exception e) {
                AppLogger.Instance.TrackException(e);
            }
        }
    }
}

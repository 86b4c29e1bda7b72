/*
 * Binds a post tile in the home feed. Bind colors the campaign header and border when the post has
 * a campaign, and styles the first category or channel tag. Taps on that tag are sent, with the
 * bound post, to a callback given at construction. Bind reads DataContext, so it must run after
 * the data context is set.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    public class PostIdeaViewHolder : StaticBindableRecyclerViewHolder
    {
        RelativeLayout _firstCategoryLayout;
        protected Action<PostMoblockViewModel> ClickOnFirstCategory;

        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java object; the layout lookup and click
        /// wiring in the other constructor do not run on this path.
        /// </summary>
        public PostIdeaViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public PostIdeaViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, Action<PostMoblockViewModel> clickOnFirstCategory) : base(itemView, context, staticBindingSet)
        {
            _firstCategoryLayout = ItemView.FindViewById<RelativeLayout>(Resource.Id.firstCatChannelTextLayout);
            ClickOnFirstCategory = clickOnFirstCategory;
            if (_firstCategoryLayout != null)
            {
                // Removing before adding leaves a single subscription of this handler.
                _firstCategoryLayout.Click -= ActionClickOnFirstCategory;
                _firstCategoryLayout.Click += ActionClickOnFirstCategory;
            }
        }

        public void Bind()
        {
            var model = DataContext as PostMoblockViewModel;
            // The campaign views are looked up on each bind; when the post has no campaign, they
            // are left untouched and keep any earlier background.
            if (model.HasCampaign)
            {
                var campaignView = ItemView.FindViewById<RelativeLayout>(Resource.Id.campaignLayout);
                var campaignViewBorder = ItemView.FindViewById<View>(Resource.Id.campaignViewBorder);
                TileFormatHelpers.GetCampaignLayout(campaignView, model.Post.Campaign.Type, model.Post.Campaign.ColorHeader);
                TileFormatHelpers.GetCampaignBorder(campaignViewBorder, model.Post.Campaign.Type, model.Post.Campaign.ColorHeader);
            }
            if (model.FirstCategoryOrChannel != null)
            {
                var categoryLayout = ItemView.FindViewById<RelativeLayout>(Resource.Id.firstCatChannelTextLayout);
                TileFormatHelpers.GetCategoryLayout(categoryLayout, model.FirstCategoryOrChannel);
            }
           
        }

        protected void ActionClickOnFirstCategory(object sender, EventArgs e)
        {
            if (ClickOnFirstCategory != null)
            {
                // The post is read at tap time, so the callback gets the item bound at that
                // moment, or null if the context is not a PostMoblockViewModel.
                var model = DataContext as PostMoblockViewModel;
                ClickOnFirstCategory(model);
            }
        }
    }
}

/*
 * Holds the views, colors and click callback that post tile holders share. Bind resets the colors
 * from the theme, then sets read dimming, author visibility, live-mode hiding, campaign styling
 * and the first category from a PostMoblockViewModel data context. Subclasses look up the views
 * they have, so each view field may stay null, and Bind checks the author views before touching
 * them. InitLayoutSocialActions applies the current colors and stroke flag to the social actions
 * view and binds its reactions.
 */
using System;
using Android.App;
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
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using Bumptech.Glide.Load.Resource.Gif;
using Google.Android.Material.Button;
using Java.Lang;
using MvvmCross;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Newtonsoft.Json;
using Eltaria.DataObject;
using Eltaria.DataObject.Extensions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.ViewModels;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.Resources.Strings;
using Eltaria.Mobile.Core.Services.Configuration;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.UserInformation;
using Eltaria.Mobile.Core.ViewModels.Configuration;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Theme;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using Exception = System.Exception;
using Random = System.Random;
using String = System.String;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    public class BasePostV2ViewHolder : StaticBindableRecyclerViewHolder
    {
        protected RelativeLayout _firstCategoryLayout;
        protected RelativeLayout _campaignLayout;
        protected View _campaignViewBorder;
        protected View _userImage;
        protected TextView _userLabel;
        protected TextView _separatorLabel;
        protected SocialActionsV2View _socialActions;

        /// <summary>
        /// Called with the tile's view model when the first category is clicked; set only through
        /// the constructor.
        /// </summary>
        protected Action<PostMoblockViewModel> ClickOnFirstCategory;

        protected Color BackgroundButtonColor;
        protected Color OverlayTextColor;
        protected Color GradientColor;
        protected Color AudioBackgroundColor;
        protected Color AudioTextColor;

        /// <summary>
        /// Stroke flag passed to the social actions view; SetDefaultColors sets it to true.
        /// </summary>
        protected bool _setStroke;

        // Called when the renderer sets the view type
        public BasePostV2ViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        // Called when the listview creates a new VH
        public BasePostV2ViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, Action<PostMoblockViewModel> _clickOnFirstCategory = null) : base(itemView, context, staticBindingSet)
        {
            // A null argument leaves ClickOnFirstCategory null, so ActionClickOnFirstCategory then
            // does nothing.
            if (_clickOnFirstCategory != null) {
                ClickOnFirstCategory = _clickOnFirstCategory;
            }
        }

        /************************** Common ***************************/
        public virtual void Bind()
        {
            // Colors are reset first so a recycled holder does not keep colors from a previous
            // item.
            SetDefaultColors();

            if (DataContext is PostMoblockViewModel tileModel) {
                // Read posts are dimmed to 65% opacity through a call posted to run later on the
                // view's thread. Unread posts are set back to full opacity at once, which a
                // recycled holder needs after showing a read post.
                if (tileModel.HasBeenRead) {
                    ItemView.Post(() => { ItemView.Alpha = 0.65f; });
                }
                else {
                    ItemView.Alpha = 1;
                }

                if (tileModel.Post != null) {

                    if (_userLabel != null) {
                        // Author name and separator are hidden for admin content; the author image
                        // is shown here and hidden only by the live check that follows.
                        _userLabel.Visibility = tileModel.Post.IsAdminContent() ? ViewStates.Gone : ViewStates.Visible;
                    }

                    if (_separatorLabel != null) {
                        _separatorLabel.Visibility = tileModel.Post.IsAdminContent() ? ViewStates.Gone : ViewStates.Visible;
                    }

                    if (_userImage != null) {
                        _userImage.Visibility = ViewStates.Visible;
                    }

                    // Show/hide objects for live
                    if (tileModel.IsLive) {
                        // Runs after the visibility settings above, so live posts hide the author
                        // views even when they are not admin content.
                        HideViewsForLive();
                    }
                }

                // Campaign
                if (tileModel.HasCampaign && tileModel.Post?.Campaign != null) {
                    // The campaign layout and border are styled from the campaign type and header
                    // color only when the tile has a campaign and the post carries one.
                    TileFormatHelpers.GetCampaignLayout(_campaignLayout, tileModel.Post.Campaign.Type, tileModel.Post.Campaign.ColorHeader, false);
                    TileFormatHelpers.GetCampaignBorder(_campaignViewBorder, tileModel.Post.Campaign.Type, tileModel.Post.Campaign.ColorHeader);
                }

                // Category
                if (tileModel.FirstCategoryOrChannel != null) {
                    // The category layout is filled only when the tile has a first category or
                    // channel.
                    TileFormatHelpers.GetCategoryLayout(_firstCategoryLayout, tileModel.FirstCategoryOrChannel);
                }
            }
        }

        /// <summary>
        /// Hides the author name, separator and image, skipping any view the subclass did not look
        /// up.
        /// </summary>
        void HideViewsForLive()
        {
            if (_userLabel != null) {
                _userLabel.Visibility = ViewStates.Gone;
            }

            if (_separatorLabel != null) {
                _separatorLabel.Visibility = ViewStates.Gone;
            }

            if (_userImage != null) {
                _userImage.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Theme-based defaults for all five colors; the audio pair reuses the post background and
        /// views foreground colors.
        /// </summary>
        protected void SetDefaultColors()
        {
            OverlayTextColor = ThemeService.Instance.ViewsForegroundColor.ToAndroidColor();
            GradientColor = ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor();
            BackgroundButtonColor = ThemeService.Instance.PostBackgroundColor.ToAndroidColor();

            AudioBackgroundColor = ThemeService.Instance.PostBackgroundColor.ToAndroidColor();
            AudioTextColor = ThemeService.Instance.ViewsForegroundColor.ToAndroidColor();

            _setStroke = true;
        }

        /// <summary>
        /// Colors are applied before reactions are bound, and reactions are bound only when the
        /// data context is a PostMoblockViewModel.
        /// </summary>
        protected virtual void InitLayoutSocialActions()
        {
            _socialActions?.ChangeColors(OverlayTextColor, BackgroundButtonColor, _setStroke);
            
            if (DataContext is PostMoblockViewModel tileModel) {
                _socialActions?.BindReactions(tileModel.SocialActionButtonsViewModel.Reactions);
            }
        }

        /// <summary>
        /// Has an event-handler signature so it can be attached to a click event; it forwards the
        /// current view model to ClickOnFirstCategory.
        /// </summary>
        protected void ActionClickOnFirstCategory(object sender, EventArgs e)
        {
            if (ClickOnFirstCategory != null && DataContext is PostMoblockViewModel tileModelPost) {
                ClickOnFirstCategory?.Invoke(tileModelPost);
            }
        }
    }
}

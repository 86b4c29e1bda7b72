/*
 * Builds a pinned post tile on the default post holder. The PostDefaultViewHolder constructor runs
 * first with false as its last argument; then this constructor looks up the tile's views and
 * stores them in inherited fields for the shared Bind code. Views missing from the layout come
 * back null. BasePostV2ViewHolder's Bind skips a null user label, separator or user image, and
 * InitLayoutSocialActions skips a null social actions view. The audio icon frame is the only
 * lookup used straight away, to give it a tinted rounded background.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Runtime;

using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using Google.Android.Material.Button;
using Java.Lang;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Resources.Strings;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using Exception = System.Exception;
using String = System.String;
using StringBuilder = System.Text.StringBuilder;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    /// <summary>
    /// Pinned post tile that reuses the default post layout, passing false as the last constructor
    /// argument.
    /// </summary>
    class PinnedPostDefaultViewHolder : PostDefaultViewHolder
    {
        // Called when the renderer sets the view type
        public PinnedPostDefaultViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        // Called when the listview creates a new VH
        public PinnedPostDefaultViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, Action<PostMoblockViewModel> clickOnFirstCategory = null) : 
                                                                                                                        base(itemView, context, staticBindingSet, clickOnFirstCategory, false)
        {
            // These assignments run after the PostDefaultViewHolder constructor returns, so this
            // layout's views replace any value it placed in the same fields.
            _image = itemView.FindViewById<ImageView>(Resource.Id.image);
            
            _iconMedia = itemView.FindViewById<ImageView>(Resource.Id.icon_media);
            _iconNetwork = itemView.FindViewById<ImageView>(Resource.Id.iconNetwork);
            _gradient = itemView.FindViewById<View>(Resource.Id.gradient);
            _middleGradient = itemView.FindViewById<View>(Resource.Id.middleGradient);
            _footerGradient = itemView.FindViewById<View>(Resource.Id.footerGradient);
            // Bind hides the user label and separator for admin content and for live posts.
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.user_label);
            _createLabel = itemView.FindViewById<TextView>(Resource.Id.create_label);
            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.separator);
            // The same iconNetwork view serves as both the network icon and the user image, so
            // hiding the user image for live posts also hides this icon.
            _userImage = itemView.FindViewById<View>(Resource.Id.iconNetwork);

            _title = itemView.FindViewById<TextView>(Resource.Id.title);

            _description = itemView.FindViewById<TextView>(Resource.Id.description);
            _descriptionBackground = itemView.FindViewById<View>(Resource.Id.descriptionBackground);

            // Bind passes these two views to the campaign helpers only when the tile has a
            // campaign and the post carries campaign data.
            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.campaignLayout);
            _campaignViewBorder = itemView.FindViewById<View>(Resource.Id.campaignViewBorder);

            // The layout is expected to hold an audioIcon frame, since its Context is read
            // straight away with no null check.
            var audioDrawable = itemView.FindViewById<FrameLayout>(Resource.Id.audioIcon);
            // Round corners come from the drawable; the tint gives the audio icon the theme's post
            // background colour.
            var audioLayer = audioDrawable.Context.GetDrawable(Resource.Drawable.Layout_RoundedCornerLayout);

            audioLayer.SetTint(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
            // Setting Background replaces whatever background the layout gave the frame.
            audioDrawable.Background = audioLayer;

            // InitLayoutSocialActions applies OverlayTextColor, BackgroundButtonColor and the
            // stroke flag to this view, then binds the tile's reactions.
            _socialActions = itemView.FindViewById<SocialActionsV2View>(Resource.Id.socialActions);
            _showMoreButton = itemView.FindViewById<ImageButton>(Resource.Id.show_more);

            _pdfIcon = itemView.FindViewById<TextView>(Resource.Id.pdfIcon);
            _audioButton = itemView.FindViewById<MaterialButton>(Resource.Id.audioButton);
        }
    }
}

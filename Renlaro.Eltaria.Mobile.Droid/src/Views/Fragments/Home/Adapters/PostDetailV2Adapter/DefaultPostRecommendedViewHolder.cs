/*
 * Shows one recommended post as an image card whose gradients and text colors are taken from the
 * picture itself. Bind resets the recycled cell, then has Glide load the post image. The success
 * callback resizes the bitmap, derives a background and a text color, builds three gradients from
 * the background, recolors the labels and fades everything in. A failed load, an exception in the
 * callback or an exception in Bind itself ends in ErrorProcess, which falls back to theme colors
 * and hides the image. The color fields are shared state: SetDefaultColors or the image callback
 * fills them, and InitLayoutDefault applies them.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using Bumptech.Glide.Load.Resource.Gif;
using Google.Android.Material.Button;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Theme;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using Exception = System.Exception;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.PostDetailV2Adapter
{
    public class DefaultPostRecommendedViewHolder : StaticBindableRecyclerViewHolder
    {
        protected TextView _contentLabel;
        protected TextView _dateLabel;
        protected TextView _userLabel;
        protected TextView _separatorLabel;
        protected ImageView _userImage;
        protected ImageView _image;
        protected ImageView _iconNetwork;
        protected View _gradient;
        protected View _footerGradient;
        protected View _middleGradient;

        /// <summary>
        /// Per-item colors, taken from the theme on errors and in the layout without a gradient,
        /// and replaced by image-derived values after a successful load.
        /// </summary>
        protected Color BackgroundButtonColor;
        protected Color OverlayTextColor;
        protected Color GradientColor;

        // Called when the renderer sets the view type
        public DefaultPostRecommendedViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        // Called when the listview creates a new VH
        public DefaultPostRecommendedViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
            // FindViewById returns null for ids the inflated layout lacks; the labels and icon are
            // null-checked where used, and whether _gradient was found decides which branch Bind
            // takes.
            _image = itemView.FindViewById<ImageView>(Resource.Id.image);
            _gradient = itemView.FindViewById<View>(Resource.Id.gradient);
            _middleGradient = itemView.FindViewById<View>(Resource.Id.middleGradient);
            _footerGradient = itemView.FindViewById<View>(Resource.Id.footerGradient);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.user_label);
            _userImage = itemView.FindViewById<ImageView>(Resource.Id.user_image);
            _dateLabel = itemView.FindViewById<TextView>(Resource.Id.date_label);
            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.separator);
            _contentLabel = itemView.FindViewById<TextView>(Resource.Id.content_label);
            _iconNetwork = itemView.FindViewById<ImageView>(Resource.Id.iconNetwork);

        }

        /// <summary>
        /// Fallback state after any failure: theme colors are applied to the labels, and the image
        /// and the top gradient are hidden, since SetGradientsVisibility acts on _gradient alone.
        /// </summary>
        protected void ErrorProcess()
        {
            SetDefaultColors();
            InitLayoutDefault();
            _image.Visibility = ViewStates.Gone;
            SetGradientsVisibility(ViewStates.Gone);
        }


        /// <summary>
        /// Reads the current theme on each call, so a theme change shows up on the next bind or
        /// error.
        /// </summary>
        protected void SetDefaultColors()
        {
            OverlayTextColor = ThemeService.Instance.ViewsForegroundColor.ToAndroidColor();
            GradientColor = ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor();
            BackgroundButtonColor = ThemeService.Instance.PostBackgroundColor.ToAndroidColor();
        }


        /// <summary>
        /// Pushes OverlayTextColor to the text labels and tints the network icon; each view may be
        /// absent from the layout, hence the null-conditional calls.
        /// </summary>
        protected virtual void InitLayoutDefault()
        {
            _dateLabel?.SetTextColor(OverlayTextColor);
            _separatorLabel?.SetTextColor(OverlayTextColor);
            _contentLabel?.SetTextColor(OverlayTextColor);
            _userLabel?.SetTextColor(OverlayTextColor);
            _iconNetwork?.SetColorFilter(OverlayTextColor);
        }


        public void Bind()
        {
            try {
                // When DataContext is not a GridPostViewModel, postItemDetail is null and the
                // image branch below stops at the placeholder.
                GridPostViewModel postItemDetail = DataContext as GridPostViewModel;
                // The placeholder drawable is chosen by the app's dark-mode flag.
                int noPicturePlaceholderId = EltariaApp.Instance.IsInDarkMode
                                         ? Resource.Drawable.wall_no_picture
                                         : Resource.Drawable.noPicturePlaceholder;

                if (_gradient != null) {
                    // We init layout before because when binding the recycler view may display partial preview of next cell that we needed to hide at the initialization
                    // But we don't init it in xml to avoid to duplicate code from c# [Source for recommendations]
                    GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Clear(_image);
                    // Clearing Glide work on _image first stops a load started for the previous
                    // item from landing in this recycled cell; then the gradients are blanked, and
                    // the image and gradients are faded out with zero duration before the new
                    // load.
                    _gradient.SetBackgroundColor(Color.Transparent);
                    _middleGradient.SetBackgroundColor(Color.Transparent);
                    _footerGradient.SetBackgroundColor(Color.Transparent);
                    Animations.Animations.FadeOut(_image, 0);
                    Animations.Animations.FadeOut(_gradient, 0);
                    Animations.Animations.FadeOut(_middleGradient, 0);
                    Animations.Animations.FadeOut(_footerGradient, 0);
                    _image.SetImageResource(noPicturePlaceholderId);

                    // With no post or no image, the cell is left on the placeholder, still faded
                    // out, with transparent gradients.
                    if (postItemDetail?.Post?.Image == null) {
                        return;
                    }

                    // The listener's first callback handles a failed load and the second receives
                    // the loaded object; both log and fall back through ErrorProcess on trouble.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context)
                            .Load(postItemDetail.Post.Image)
                            .CenterCrop()
                            .Placeholder(noPicturePlaceholderId)
                            .Listener(new GlideRequestListenerObject(
                                () => {
                                    // The holder may have been rebound to another item while Glide
                                    // was loading; comparing DataContext with the item captured at
                                    // bind time drops a result that belongs to an older item.
                                    if (!ReferenceEquals(DataContext, postItemDetail)) {
                                        return;
                                    }
                                    AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - Details V2 - Didn't load image"));
                                    ErrorProcess();
                                },
                                obj => {
                                    try {
                                        if (!ReferenceEquals(DataContext, postItemDetail)) {
                                            return;
                                        }
                                        if (obj != null) {
                                            // The loaded object is turned into a bitmap and
                                            // resized before its colors are sampled.
                                            Bitmap bmp = obj.GetBitmapForCell();

                                            if (bmp != null) {
                                                bmp = bmp.ResizeBitmapForWall();

                                                // Between 0.4 and 0.7 we have the middleGradient => 0.3 heigth
                                                // More than 0.7 we have the footerGradient => 0.3 heigth

                                                // Calculate colors

                                                int[] colors = ImageHelper.GetBackgroundAndTextColors(bmp);


                                                // colors[0] becomes the card background color and
                                                // colors[1] the text color.
                                                GradientColor = new Color(colors[0]);

                                                // All three gradients start from GradientColor, each
                                                // with its own three stop values passed to
                                                // ThemeHelper.
                                                _gradient.Background = ThemeHelper.GetDetailledGradientFromColor(GradientColor, 0.7, 0.4, 0);

                                                _middleGradient.Background = ThemeHelper.GetDetailledGradientFromColor(GradientColor, 1, 0.9, 0.7);
                                                _footerGradient.Background = ThemeHelper.GetDetailledGradientFromColor(GradientColor, 1, 1, 1);

                                                // The top gradient is a fifth of what is left of the
                                                // item height after the footer and middle gradients.
                                                // Example: an 810 px item with a 200 px footer and a
                                                // 150 px middle gradient gives (810 - 200 - 150) *
                                                // 0.2 = 92 px. Measured heights come from the last
                                                // layout pass, so they can be zero on a cell not yet
                                                // laid out.
                                                _gradient.LayoutParameters.Height = (int)((ItemView.LayoutParameters.Height - _footerGradient.MeasuredHeight - _middleGradient.MeasuredHeight) * 0.2);

                                                OverlayTextColor = new Color(colors[1]);

                                                // The button background moves 15% away from the text
                                                // color: darker under white text, lighter under
                                                // black text; any other text color is replaced by
                                                // the theme's post header foreground and background
                                                // pair.
                                                if (OverlayTextColor == Color.White) {

                                                    BackgroundButtonColor = ImageHelper.GetDarkerColor(GradientColor, 0.15f);
                                                }
                                                else if (OverlayTextColor == Color.Black) {

                                                    BackgroundButtonColor = ImageHelper.GetLighterColor(GradientColor, 0.15f);
                                                }
                                                else {
                                                    OverlayTextColor = ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor();
                                                    BackgroundButtonColor = ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor();
                                                }

                                                // Applies the new OverlayTextColor to the labels and
                                                // icon.
                                                InitLayoutDefault();


                                                // A GIF is loaded again straight into the image view
                                                // so it animates; other images show the resized
                                                // bitmap.
                                                if (obj is GifDrawable) {
                                                    GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Load(postItemDetail.Post.Image).Into(_image);
                                                }
                                                else {
                                                    _image.SetImageBitmap(bmp);
                                                }

                                                // Everything faded out at the start of Bind fades
                                                // back in over 300 ms.
                                                Animations.Animations.FadeIn(_image, 300);
                                                Animations.Animations.FadeIn(_gradient, 300);
                                                Animations.Animations.FadeIn(_footerGradient, 300);
                                                Animations.Animations.FadeIn(_middleGradient, 300);

                                                bmp = null;
                                            }
                                            else {
                                                // A null bitmap, like a null loaded object below, is
                                                // logged and handled as a failed load.
                                                AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - Details V2 - bitmap is null"));
                                                ErrorProcess();
                                            }
                                        }
                                        else {
                                            AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - Details V2 - obj is null"));
                                            ErrorProcess();
                                        }
                                    }
                                    catch (Exception e) {
                                        AppLogger.Instance.TrackException(e);

                                        ErrorProcess();
                                    }
                                }))
                            .Submit();
                }
                else {
                    // Layouts without a gradient view show no image: theme colors are used and the
                    // cell height wraps its content.
                    _image.Visibility = ViewStates.Gone;
                    SetGradientsVisibility(ViewStates.Gone);
                    SetDefaultColors();
                    InitLayoutDefault();
                    ItemView.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                }
            }
            catch (Exception e) {
                // Anything thrown while resetting the cell or setting up the request goes through
                // the overridable HandleException.
                HandleException(e);
            }
        }

        void SetGradientsVisibility(ViewStates visibility)
        {
            if (_gradient != null) {
                _gradient.Visibility = visibility;
            }
        }

        /// <summary>
        /// Logs the exception and puts the cell into the ErrorProcess fallback; Bind routes errors
        /// thrown outside the Glide callbacks here.
        /// </summary>
        protected virtual void HandleException(Exception e)
        {
            AppLogger.Instance.TrackException(e);

            ErrorProcess();
        }
    }
}

/*
 * Binds one user-feed card in a RecyclerView. Bind(imageUrl) wires the audio button's click,
 * resets the image and gradient, then loads the URL through Glide. On success, colours derived
 * from the bitmap tint the gradient, labels and audio button, and the image fades in. Any failure,
 * empty URL or exception goes to ErrorProcess, which applies theme colours and hides the image and
 * gradient. OnDetachedFromWindow disposes and nulls the view wrappers.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Load.Resource.Gif;
using Bumptech.Glide.Request;
using Google.Android.Material.Button;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.ViewHolder
{
    internal class UserFeedViewHolder : StaticBindableRecyclerViewHolder
    {
        #region --> Bindable <--

        /// <summary>
        /// Only _audioButton is looked up in this class; each use of these four fields is
        /// null-checked.
        /// </summary>
        protected ImageView _image;
        protected View _gradient;
        protected TextView _title;
        protected TextView _userLabel;
        protected MaterialButton _audioButton;
        #endregion

        public UserFeedViewHolder(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public UserFeedViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
            // The audio button is the one view this constructor finds itself; Bind wires its
            // click.
            _audioButton = itemView.FindViewById<MaterialButton>(Resource.Id.buttonPlayUserFeedAudio);
        }

        #region --> Glide <--

        /// <summary>
        /// Resets recycled state before loading: clears the view's Glide load, hides the image
        /// and gradient, and shows the placeholder so a reused card never briefly shows the
        /// previous image; a load finishing after a rebind is not painted.
        /// </summary>
        protected void Bind(string imageUrl)
        {
            // Captured so the asynchronous Glide callbacks can compare, by reference, the current
            // DataContext with the one this bind began with.
            var dataContext = DataContext;
            try
            {
                if (_audioButton != null)
                {
                    // Unsubscribing first means rebinding a recycled holder does not stack a
                    // second OnItemViewClick handler.
                    _audioButton.Click -= base.OnItemViewClick;
                    _audioButton.Click += base.OnItemViewClick;
                }
                if (_image != null)
                {
                    // The placeholder is chosen by IsInDarkMode and is used both at once and as
                    // Glide's placeholder.
                    var defaultImage = (EltariaApp.Instance.IsInDarkMode ? Resource.Drawable.img_locked_blur_user_Light : Resource.Drawable.img_locked_blur_user_Dark);
                    // Clearing cancels any earlier Glide request for this ImageView, so an older
                    // load does not land in the recycled card.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Clear(_image);
                    _gradient?.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    // Zero-duration fades hide the image and gradient at once; they fade back in
                    // only after a successful load.
                    Animations.Animations.FadeOut(_image, 0);
                    if (_gradient != null)
                        Animations.Animations.FadeOut(_gradient, 0);
                    _image.SetImageResource(defaultImage);

                    if (imageUrl.IsNotNullOrEmpty())
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context)
                            .Load(imageUrl)
                            .CenterCrop()
                            .Placeholder(defaultImage)
                            .Listener(new GlideRequestListenerObject(delegate
                            {
                                // A failure reported after the card was rebound is ignored;
                                // otherwise it is logged and the fallback styling is applied.
                                if (!ReferenceEquals(DataContext, dataContext))
                                    return;
                                AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - UserFeed - Didn't load image"));
                                ErrorProcess();
                            }, delegate (object obj)
                            {
                                try
                                {
                                    // The success path has its own try because Glide calls it
                                    // later, outside the outer try/catch.
                                    if (!ReferenceEquals(DataContext, dataContext))
                                        return;
                                    if (obj != null)
                                    {
                                        Bitmap bmp = obj.GetBitmapForCell();
                                        if (bmp != null)
                                        {
                                            // ImageHelper returns colours as ints: index 0 is used
                                            // as the background, index 1 as the text colour.
                                            var bitmapColors = ImageHelper.GetBackgroundAndTextColors(bmp);
                                            var backgroundColor = bitmapColors[0];
                                            var foregroundColor = new Android.Graphics.Color(bitmapColors[1]);

                                            if (_gradient != null)
                                            {
                                                _gradient.Background = ThemeHelper.GetGradientFromColor(backgroundColor, 0.9);
                                                // Sets the card height to its measured width, making
                                                // it square, and the gradient to half of that; for
                                                // example, a measured width of 1080 gives a
                                                // 1080-pixel card and a 540-pixel gradient.
                                                this.ItemView.LayoutParameters.Height = this.ItemView.MeasuredWidth;
                                                _gradient.LayoutParameters.Height = (int)(this.ItemView.LayoutParameters.Height * 0.5);
                                            }

                                            _userLabel?.SetTextColor(foregroundColor);
                                            _title?.SetTextColor(foregroundColor);

                                            if (_audioButton != null)
                                            {
                                                // Button colours come from the background colour's
                                                // brightness: index 0 fills the button, and index 1
                                                // is passed as its text colour.
                                                var gradientColors = ImageHelper.GetColorsFromBrightness(new Android.Graphics.Color(backgroundColor));
                                                var buttonColor = new Android.Graphics.Color(gradientColors[0]);
                                                var buttonTextColor = new Android.Graphics.Color(gradientColors[1]);
                                                ThemeHelper.FormatMaterialButtonWithDrawable(_audioButton, buttonColor, buttonTextColor);
                                            }

                                            if (_image != null)
                                            {
                                                // Animate if it is a GifDrawable
                                                if (obj is GifDrawable)
                                                {
                                                    // A GIF is loaded again straight into the ImageView
                                                    // so Glide animates it; the single extracted bitmap
                                                    // would show only a still frame.
                                                    GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context)
                                                        .Load(imageUrl)
                                                        .Into(_image);
                                                }
                                                else
                                                {
                                                    _image.SetImageBitmap(bmp);
                                                }

                                                Animations.Animations.FadeIn(_image, 300);
                                            }

                                            if (_gradient != null)
                                                Animations.Animations.FadeIn(_gradient, 300);
                                        }
                                        else
                                        {
                                            // A drawable with no extractable bitmap counts as a
                                            // failed load.
                                            AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - UserFeed - bitmap is null"));
                                            ErrorProcess();
                                        }
                                    }
                                    else
                                    {
                                        AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - UserFeed - obj is null"));
                                        ErrorProcess();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    AppLogger.Instance.TrackException(ex);
                                    ErrorProcess();
                                }
                            }))
                            .Submit();
                    }
                    else
                    {
                        // A URL failing IsNotNullOrEmpty skips Glide and goes straight to the
                        // fallback.
                        ErrorProcess();
                    }
                }
                else
                {
                    ErrorProcess();
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while setting up the request are logged and fall back to the
                // themed styling.
                AppLogger.Instance.TrackException(ex);
                ErrorProcess();
            }
        }

        /// <summary>
        /// Labels take PostHeaderForegroundColor, the audio button takes theme colours, and the
        /// image and gradient become Gone rather than merely faded.
        /// </summary>
        protected void ErrorProcess()
        {
            _userLabel?.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
            _title?.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
            ThemeHelper.FormatMaterialButtonWithDrawable(_audioButton, ThemeService.Instance.PostBackgroundColor.ToAndroidColor(), ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            if (_image != null)
            {
                _image.Visibility = ViewStates.Gone;
            }
            if (_gradient != null)
            {
                _gradient.Visibility = ViewStates.Gone;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the managed wrappers of the image, gradient, title and user label and nulls
        /// them; a later Bind on this holder then finds _image null and goes straight to
        /// ErrorProcess.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }

            if (_gradient != null)
            {
                _gradient.Dispose();
                _gradient = null;
            }

            if (_title != null)
            {
                _title.Dispose();
                _title = null;
            }
            if (_userLabel != null)
            {
                _userLabel.Dispose();
                _userLabel = null;
            }

            base.OnDetachedFromWindow();
        }
    }
}

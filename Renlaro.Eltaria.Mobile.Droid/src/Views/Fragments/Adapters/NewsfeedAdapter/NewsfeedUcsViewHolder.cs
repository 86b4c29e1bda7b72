/*
 * Binds a media post card whose colours are derived from its cover image. Bind shows a placeholder
 * that follows dark mode, then submits a Glide load of ContentImageUrl. In the ready callback it
 * extracts a background colour and a text colour from the bitmap. Those colours tint a gradient
 * overlay, the user label, the title and the audio button, and the row is made square before the
 * image and gradient fade in. Both callbacks compare DataContext with the item captured at bind
 * time and ignore results for a post the recycled holder no longer shows. ErrorProcess falls back
 * to theme colours when no bitmap is available.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Bumptech.Glide.Load.Engine;
using Google.Android.Material.Button;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Theme;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.NewsfeedAdapter
{
    internal class NewsfeedUcsViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// Views looked up once by the constructor; _gradient, _title and _userLabel may be absent
        /// from the layout and are always used through null-conditional calls.
        /// </summary>
        private ImageView _image = null!;
        private View? _gradient = null!;
        private TextView? _title = null!;
        private TextView? _userLabel = null!;
        private MaterialButton _audioButton;
        /// <summary>
        /// Constructor the Android runtime uses to wrap an existing Java peer from its JNI handle;
        /// no views are looked up here.
        /// </summary>
        public NewsfeedUcsViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public NewsfeedUcsViewHolder(
            View itemView,
            IMvxAndroidBindingContext context,
            StaticBindingSet staticBindingSet
        ) : base(itemView, context, staticBindingSet)
        {
            _image = itemView.FindViewById<ImageView>(Resource.Id.newsfeedImageCover)!;
            _gradient = itemView.FindViewById<View>(Resource.Id.gradient);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.userLabel);
            _title = itemView.FindViewById<TextView>(Resource.Id.newsfeedTitle)!;
            _audioButton = itemView.FindViewById<MaterialButton>(Resource.Id.materialButton)!;
            
            // Unsubscribing before subscribing means OnItemViewClick stays attached to the button
            // only once.
            _audioButton.Click -= OnItemViewClick;
            _audioButton.Click += OnItemViewClick;
        }
        
        public void Bind()
        {
            if (DataContext is NewsFeedPostItemViewModel item && _image != null)
            {
                // The placeholder pattern follows the app's dark mode so the empty card matches
                // the current theme.
                int placeHolderImage = EltariaApp.Instance.IsInDarkMode
                    ? Resource.Drawable.patten_00_dark
                    : Resource.Drawable.patten_00_light;
                
                // Clears the view's earlier load; a submitted load of the previous post is left
                // unpainted by the callbacks below.
                GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context)
                    .Clear(_image);

                // Clears a gradient tint left by the previous post and hides the image and
                // gradient at once (0 ms). They fade back in only after new colours are applied or
                // an error fallback runs.
                _gradient?.SetBackgroundColor(Android.Graphics.Color.Transparent);
                
                _image?.FadeOut(0);
                _gradient?.FadeOut(0);
                _image?.SetImageResource(placeHolderImage);

                // Submit starts the load without a view target, so the result reaches the card
                // only through these two callbacks. The first callback just runs ErrorProcess, and
                // the second receives the loaded object or null.
                GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context)
                    .Load(item.ContentImageUrl)
                    .CenterCrop()
                    .Placeholder(placeHolderImage)
                    .Listener(new GlideRequestListenerObject(() =>
                    {
                        // The holder may have been rebound to another post while loading; a result
                        // for the old item is dropped.
                        if (!ReferenceEquals(DataContext, item))
                            return;
                        ErrorProcess();
                    }, new Action<object?>((obj) =>
                        {
                            try
                            {
                                if (!ReferenceEquals(DataContext, item))
                                    return;
                                if (obj == null)
                                {
                                    ErrorProcess();
                                }
                                else
                                {
                                    // GetBitmapForCell turns the loaded object into a bitmap; a
                                    // null bitmap falls back to theme colours.
                                    var bitmap = obj.GetBitmapForCell();

                                    if (bitmap != null)
                                    {
                                        // Colour extraction runs on a pool thread, but .Result
                                        // waits for it, so the rest of the callback runs only once
                                        // both colours exist. Index 0 holds the background colour
                                        // and index 1 the text colour.
                                        var taskResult = Task.Run(() => ImageHelper.GetBackgroundAndTextColors(bitmap)).Result;

                                        var bgColor = taskResult[0];
                                        var textColor = new Android.Graphics.Color( taskResult[1]);

                                        // Row height is set to its measured width, making the card
                                        // square, and the gradient takes 70% of that height. For
                                        // example, a width of 1080 px gives a height of 1080 and a
                                        // gradient of (int)(1080 * 0.7) = 756 px.
                                        ItemView.LayoutParameters!.Height = ItemView.MeasuredWidth;
                                        
                                        if (_gradient != null)
                                        {
                                            _gradient.Background = ThemeHelper.GetGradientFromColor(bgColor, 0.9);
                                            _gradient.LayoutParameters!.Height = (int)(ItemView.LayoutParameters.Height * 0.7);
                                        }

                                        _userLabel?.SetTextColor(textColor);
                                        _title?.SetTextColor(textColor);
                                       
                                        //colos buttons
                                        var reactionColors = ImageHelper.GetColorsFromBrightness(new Android.Graphics.Color(bgColor));
                                        // GetColorsFromBrightness returns the button foreground at
                                        // index 0 and the button background at index 1, both
                                        // derived from the image's background colour.
                                        var buttonFgColor = new Android.Graphics.Color(reactionColors[0]);
                                        var buttonBgColor = new Android.Graphics.Color(reactionColors[1]);

                                        if (_audioButton != null)
                                        {
                                            ThemeHelper.FormatMaterialButtonWithDrawable(_audioButton,
                                                buttonFgColor, buttonBgColor);
                                        }
                                        
                                        // An animated GIF is loaded again straight into the view
                                        // so it plays, while other images reuse the bitmap already
                                        // decoded.
                                        if (obj is Bumptech.Glide.Load.Resource.Gif.GifDrawable)
                                        {
                                            GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context)
                                                .Load(item.ContentImageUrl)
                                                .Into(_image);
                                        }
                                        else
                                        {
                                            _image.SetImageBitmap(bitmap);
                                        }
                                        
                                        // Image and gradient become visible over 300 ms only now
                                        // that the colours are applied.
                                        _image?.FadeIn(300);
                                        _gradient?.FadeIn(300);
                                    }
                                    else
                                    {
                                        ErrorProcess();
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Any exception in the callback is logged, and theme colours are
                                // restored without fading the image in.
                                AppLogger.Instance.TrackException(exception);
                                ErrorProcess(false);
                            }
                        }))
                    ).Submit();
            }
        }
        
        
        /// <summary>
        /// Restores theme colours when none can come from the image. The label and title get the
        /// post header foreground, and the button gets null colour strings. With withFade, the
        /// image, hidden at the start of Bind, fades in showing the placeholder, while the gradient
        /// stays hidden.
        /// </summary>
        private void ErrorProcess(bool withFade = true)
        {
            _userLabel?.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
            _title?.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
            ThemeHelper.FormatMaterialButtonWithDrawable(_audioButton,
                (string?)null, (string?)null);

            if (withFade)
            {
                _image?.FadeIn(300);
            }
        }
    }
}

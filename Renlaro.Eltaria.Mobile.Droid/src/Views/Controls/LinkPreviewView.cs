/*
 * Inflates a link preview card into a rounded frame, looks up its child views once in Init, tints
 * the loader and styles the texts, then lets Bind copy a LinkPreviewViewModel onto those views.
 * Bind runs a fixed sequence: loading state, image, title, description, and finally the domain
 * text into the caption view. The loader and the content layout swap visibility with each other,
 * and the image is loaded through Glide. Each binder overwrites what the previous call left, so
 * one card can be bound to different links one after another.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Core.Helpers.Configuration;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// Link preview card showing a loader until the preview loads, then the image, title,
    /// description and domain.
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.LinkPreviewView")]
    public class LinkPreviewView : RoundedFrameLayout
    {
        /// <summary>
        /// Content area that BindIsLoading shows and hides; it always has the opposite visibility
        /// to _loader.
        /// </summary>
        ConstraintLayout _layout;
        ProgressBar _loader;
        ImageView _image;
        TextView _title;
        TextView _description;
        /// <summary>
        /// Shows the link's domain, which BindDomain writes into it during Bind.
        /// </summary>
        TextView _caption;

        /// <summary>
        /// Used when the runtime wraps an existing Java object; this path neither inflates the
        /// layout nor runs Init, so the view fields stay unset.
        /// </summary>
        protected LinkPreviewView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer){ }

        public LinkPreviewView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Passing this as the root attaches the inflated layout to this view, and Init has to
            // run afterwards because it finds the children inside that layout.
            View view = View.Inflate(context, Resource.Layout.view_link_preview, this);
            Init(context, view);
        }

        void Init(Context context, View view)
        {
            _layout = view.FindViewById<ConstraintLayout>(Resource.Id.layout_link_preview);
            _loader = view.FindViewById<ProgressBar>(Resource.Id.loader_link_preview);
            _image = view.FindViewById<ImageView>(Resource.Id.img_link_preview);
            _title = view.FindViewById<TextView>(Resource.Id.txt_link_preview_title);
            _description = view.FindViewById<TextView>(Resource.Id.txt_link_preview_description);
            _caption = view.FindViewById<TextView>(Resource.Id.txt_link_preview_caption);

            // The progress colour is computed once and then read from the shared colour cache.
            if (!GlobalCache.ColorsCache.TryGet("ProgressBarColor", out Color color))
            {
                // Only the first card to get here computes the colour; later cards read it from
                // the cache under the same key.
                color = ColorHelper.GetColor("ProgressBarColor");
                GlobalCache.ColorsCache.Add("ProgressBarColor", color);
            }

            // API 29 brought BlendModeColorFilter; older versions fall back to tinting the
            // drawable.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 29)
            {
                _loader.IndeterminateDrawable.SetColorFilter(new BlendModeColorFilter(color, BlendMode.SrcAtop));
            }
            else
            {
                _loader.IndeterminateDrawable.SetTint((int)color);
            }

            _layout.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
            _title.FormatViewText(TypefaceStyle.Bold, 15);
            _description.FormatViewText(TypefaceStyle.Normal, 15);
            _caption.FormatViewText(TypefaceStyle.Normal, 15);
        }

        /// <summary>
        /// The view model's properties are read directly, so a null viewModel is not accepted.
        /// Every call rewrites what is on screen, which lets one card be rebound to a different
        /// link.
        /// </summary>
        public void Bind(LinkPreviewViewModel viewModel)
        {
            // Invisible rather than Gone keeps the card's size steady while the preview loads.
            BindIsLoading(viewModel.IsLoadingPreview);
            BindImage(viewModel.ImageUrl, viewModel.ShouldDisplayImage);
            BindTitle(viewModel.Title, viewModel.ShouldDisplayTitle);
            BindDescription(viewModel.Description, viewModel.ShouldDisplayDescription);
            // Only the caption text is set, so the caption keeps whatever visibility it already
            // had.
            BindDomain(viewModel.Domain);
        }

        void BindIsLoading(bool isLoading)
        {
            if (isLoading)
            {
                _loader.Visibility = ViewStates.Visible;
                _layout.Visibility = ViewStates.Invisible;
            }
            else
            {
                _loader.Visibility = ViewStates.Invisible;
                _layout.Visibility = ViewStates.Visible;
            }
        }

        void BindCaption(string caption, bool shouldDisplayCaption)
        {
            if (shouldDisplayCaption)
            {
                _caption.Visibility = ViewStates.Visible;
                _caption.Text = caption;
            }
            else
            {
                _caption.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Only sets the text; the caption's visibility is left as it is.
        /// </summary>
        public void BindDomain(string domain)
        {
            _caption.Text = domain;
        }

        /// <summary>
        /// When hidden, the previous text stays in the view. It is simply not shown until a later
        /// call makes the description visible again.
        /// </summary>
        void BindDescription(string description, bool shouldDisplayDescription)
        {
            if (shouldDisplayDescription)
            {
                _description.Visibility = ViewStates.Visible;
                _description.Text = description;
            }
            else
            {
                _description.Visibility = ViewStates.Invisible;
            }
        }

        void BindTitle(string title, bool shouldDisplayTitle)
        {
            if (shouldDisplayTitle)
            {
                _title.Visibility = ViewStates.Visible;
                _title.Text = title;
            }
            else
            {
                // The title is removed with Gone so the text below moves up; the description stays
                // Invisible and keeps its space.
                _title.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Gone, unlike the Invisible used for the texts, takes the image's space out of the layout
        /// when there is no image.
        /// </summary>
        void BindImage(string imageUrl, bool shouldDisplayImage)
        {
            // Clearing first cancels any earlier load into this ImageView, so a reused card cannot
            // show an image from a previous link.
            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Clear(_image);
            if (shouldDisplayImage)
            {
                _image.Visibility = ViewStates.Visible;
                GlideHelper.WithCurrentFragmentOrDefaultContext(Context)
                    .Load(imageUrl)
                    .Apply(new RequestOptions().CenterCrop())
                    .Into(_image);
            }
            else
            {
                _image.Visibility = ViewStates.Gone;
            }
        }

        public void OnDestroyView() { }
    }
}

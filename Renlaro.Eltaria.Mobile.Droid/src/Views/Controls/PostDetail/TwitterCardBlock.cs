/*
 * Shows a tweet card inside a post: the tweet text, an optional image and a "show on website" row.
 * The constructors inflate the layout, and Initialize looks up the child views, sets up the image
 * URL binding and applies the theme. InitValues fills the views from the block and remembers the
 * image and tweet URLs for the click handlers. OnDetachedFromWindow removes the card's click
 * listener and disposes the view wrappers and the binding, leaving those fields null, so
 * InitValues must not run after detaching.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Post.Detail.Blocks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
  public class TwitterCardBlock : FrameLayout, View.IOnClickListener
    {
        #region Ui

        private TextView _twitterLabel;
        private TextView _text;
        private ImageView _image;
        private ImageButton _twitterLogo;
        private RelativeLayout _showOnWebsiteContainer;
        /// <summary>
        /// Set only when the block has a media URL; OnClick uses it to open the gallery.
        /// </summary>
        private string _imageUrl;
        /// <summary>
        /// Used by the website row's click handler.
        /// </summary>
        private string _tweetUrl;
        #endregion


        public TwitterCardBlock(Context context) : base(context)
        {
            (context?.GetSystemService("layout_inflater") as LayoutInflater)?.Inflate(Resource.Layout.block_twitter,
                this, true);

            Initialize();
        }

        public TwitterCardBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            (context?.GetSystemService("layout_inflater") as LayoutInflater)?.Inflate(Resource.Layout.block_twitter,
                this, true);

            Initialize();
        }

        /// <summary>
        /// Loads an image URL into _image; InitValues sets its value.
        /// </summary>
        UrlImageViewTargetBinding _imageBinding;
        void Initialize()
        {
            Id = GenerateViewId();

            _twitterLabel = FindViewById<TextView>(Resource.Id.block_twitter_header);
            _text = FindViewById<TextView>(Resource.Id.block_twitter_text);
            _image = FindViewById<ImageView>(Resource.Id.block_twitter_image);
            _twitterLogo = FindViewById<ImageButton>(Resource.Id.block_twitter_image_logo);
            _showOnWebsiteContainer = FindViewById<RelativeLayout>(Resource.Id.block_twitter_show_on_website);

            _imageBinding = new UrlImageViewTargetBinding(_image);

            GradientDrawable shape = new GradientDrawable();
            // A rounded background with a corner radius of 40 pixels goes behind the image.
            shape.SetCornerRadius(40);
            _image.Background = shape;

            ThemeHelper.FormatViewText(_twitterLabel, TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(_text, TypefaceStyle.Normal, 15);
        }

        /// <summary>
        /// Shows the tweet's text and picture; the picture opens full screen on a click and the
        /// "show on website" row opens the original tweet.
        /// </summary>
        public void InitValues(EltariaPostDetailTwitterCardBlockSdo block)
        {
            // A null block leaves the card unchanged.
            if (block == null)
                return;

            _tweetUrl = block.OriginalTweetUrl;
            _text.Text = block.OriginalTweet;

            if (block.MediaUrl.IsNotNullOrEmpty())
            {
                _imageUrl = block.MediaUrl;
                _imageBinding.SetValue(block.MediaUrl);
                _image.Visibility = ViewStates.Visible;
                // The listener goes on the whole card, so a click anywhere on it, not only on the
                // picture, reaches OnClick.
                SetOnClickListener(this);
            }
            else
            {
                _image.Visibility = ViewStates.Gone;
            }

            // Guarded because the lookup returns null when the layout has no such view.
            if (_showOnWebsiteContainer != null)
            {
                // The row is hidden when the tweet URL is null or empty.
                _showOnWebsiteContainer.Visibility = _tweetUrl.IsNotNullOrEmpty() ? ViewStates.Visible : ViewStates.Gone;
                // Removing before adding keeps a single handler when InitValues runs more than
                // once.
                _showOnWebsiteContainer.Click -= OnShowOnWebsiteClicked;
                _showOnWebsiteContainer.Click += OnShowOnWebsiteClicked;
            }
        }

        void OnShowOnWebsiteClicked(object sender, EventArgs e)
        {
            // Browser failures are logged rather than allowed to leave the event handler.
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(_tweetUrl);
            }
            catch (Exception exc)
            {
                AppLogger.Instance.TrackException(exc);
            }
        }


        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // Removes this card as its own click listener before the views are released.
            SetOnClickListener(null);

            if (_twitterLabel != null)
            {
                _twitterLabel.Dispose();
                _twitterLabel = null;
            }

            if (_text != null)
            {
                _text.Dispose();
                _text = null;
            }

            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }

            if (_twitterLogo != null)
            {
                _twitterLogo.Dispose();
                _twitterLogo = null;
            }

            if (_imageBinding != null)
            {
                _imageBinding.Dispose();
                _imageBinding = null;
            }
        }

        /// <summary>
        /// Being async void, it cannot pass exceptions to a caller, so all of them are caught and
        /// logged. When there is no image URL it does nothing.
        /// </summary>
        public async void OnClick(View v)
        {
            try
            {
                if (_imageUrl.IsNotNullOrEmpty())
                {
                    // Opens a gallery holding only this image, built with the full-screen-only
                    // option.
                    await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
                        new MediaGalleryViewModel.Navigation(new[]
                        {
                            new EltariaMediaImageViewModel(null,
                                new UploadImageViewModel(null, _imageUrl, MediaStyleSdo.Legacy))
                        },
                        new MediaGalleryParametersBuilder().FullScreenOnly().Build()));
                }
            }
            catch (Exception exc)
            {
                AppLogger.Instance.TrackException(exc);
            }
        }
    }
}

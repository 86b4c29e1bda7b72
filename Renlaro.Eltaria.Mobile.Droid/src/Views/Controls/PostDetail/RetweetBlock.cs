/*
 * Inflates a retweet layout and shows the original author's name and text, plus an optional image
 * that opens in a full-screen media gallery when the block is tapped. Views and the image binding
 * are looked up once in Initialize, filled by InitValues and disposed and nulled on detach. No
 * step here looks them up again.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Detail;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.Services.Navigation;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class RetweetBlock : FrameLayout, View.IOnClickListener
    {
        /// <summary>
        /// The text views are formatted in Initialize and filled by InitValues.
        /// </summary>
        private TextView _name;
        private TextView _text;
        private ImageView _image;
        /// <summary>
        /// Holds the URL that OnClick opens. It stays null when the retweet has no image.
        /// </summary>
        private string _imageUrl;
        private UrlImageViewTargetBinding _imageBinding;

        public RetweetBlock(Context context) : base(context)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_retweet, this, true);
            Initialize();
        }

        public RetweetBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_retweet, this, true);
            Initialize();
        }

        private void Initialize()
        {
            Id = GenerateViewId();

            // The lookups happen once, right after inflation, so InitValues depends on the layout
            // containing all three ids.
            _name = FindViewById<TextView>(Resource.Id.text_name);
            _text = FindViewById<TextView>(Resource.Id.text_text);
            _image = FindViewById<ImageView>(Resource.Id.image_retweet);
            // The binding loads a URL into _image when SetValue is called.
            _imageBinding = new UrlImageViewTargetBinding(_image);

            ThemeHelper.FormatViewText(_name, TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(_text, TypefaceStyle.Normal, 15);
        }

        public void InitValues(EltariaPostDetailSharedContentSdo retweet)
        {
            if (retweet == null)
                return;

            // A non-empty Image loads the URL and makes the block clickable. Otherwise the image
            // view is hidden and no listener is set.
            if (retweet.Image.IsNotNullOrEmpty())
            {
                _imageUrl = retweet.Image;
                _imageBinding.SetValue(retweet.Image);
                SetOnClickListener(this);
            }
            else
            {
                _image.Visibility = ViewStates.Gone;
            }

            // Name and content are assigned even when empty, replacing any earlier values.
            _name.Text = retweet.Name;
            _text.Text = retweet.Content;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Removes the listener before the views are disposed and nulled. _imageUrl is kept.
            SetOnClickListener(null);
            _name?.Dispose();
            _name = null;
            _text?.Dispose();
            _text = null;
            _image?.Dispose();
            _image = null;
            _imageBinding?.Dispose();
            _imageBinding = null;
        }

        /// <summary>
        /// async void because it is the click callback. It navigates to a one-item,
        /// full-screen-only gallery built from the stored URL.
        /// </summary>
        public async void OnClick(View v)
        {
            if (_imageUrl.IsNotNullOrEmpty())
            {
                var viewModels = new EltariaMediaImageViewModel[]
                {
                    new EltariaMediaImageViewModel(null, new UploadImageViewModel(null, _imageUrl, MediaStyleSdo.Web))
                };

                await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
                        new MediaGalleryViewModel.Navigation(viewModels, new MediaGalleryParametersBuilder().FullScreenOnly(true).Build()));
            }
        }
    }
}

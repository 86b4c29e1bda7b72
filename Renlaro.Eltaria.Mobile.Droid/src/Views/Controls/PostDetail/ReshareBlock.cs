/*
 * Fills an inflated reshare layout with a shared item's link text, optional thumbnail, sharer name
 * and comment, plus a tinted social-network icon. Tapping the block opens the thumbnail in a
 * full-screen media gallery. The cached view references are released on detach and looked up again
 * by RestoreViews on attach or on the next InitValues call. The thumbnail URL is kept across
 * detach, so the click listener can be registered again when the view returns.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class ReshareBlock : FrameLayout, View.IOnClickListener
    {
        private TextView _name;
        private TextView _comment;
        private TextView _text;
        private ImageView _image;
        private CircleImageView _circleNetworkImage;
        /// <summary>
        /// Not cleared on detach; OnAttachedToWindow and OnClick both rely on it surviving.
        /// </summary>
        private string _imageUrl;
        private UrlImageViewTargetBinding _imageBinding;

        public ReshareBlock(Context context) : base(context)
        {
            // With a null context the cast yields null and nothing is inflated, so the lookups in
            // Initialize find no views.
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_reshare, this, true);
            Initialize();
        }

        public ReshareBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_reshare, this, true);
            Initialize();
        }

        private void Initialize()
        {
            // GenerateViewId gives each instance its own id, so several blocks can sit in one
            // hierarchy without clashing.
            Id = GenerateViewId();

            RestoreViews();
            _circleNetworkImage = FindViewById<CircleImageView>(Resource.Id.image_social_network);

            // The name is bold and the text and comment are normal, all at size 15, so these three
            // views must be found before this point.
            ThemeHelper.FormatViewText(_name, TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(_text, TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(_comment, TypefaceStyle.Normal, 15);
        }

        public void InitValues(EltariaPostDetailLinkedInSharedContentSdo reshare, SocialNetworkNameSdo socialNetwork)
        {
            // A null reshare returns early and leaves whatever the views already show.
            if (reshare == null) return;

            // A detach may have nulled the cached views, so they are fetched again before any are
            // touched.
            RestoreViews();

            var linkData = reshare.LinkData;
            var userData = reshare.UserData;

            // The image starts hidden and only a non-empty thumbnail makes it visible; a link with
            // an empty Thumbnail keeps it Gone.
            _image.Visibility = ViewStates.Gone;

            if (linkData != null)
            {
                // Title and description are joined by one space, so "A" and "B" become "A B".
                _text.Text =  linkData.Title + " "  + linkData.Description;

                if (linkData.Thumbnail.IsNotNullOrEmpty())
                {
                    _imageUrl = linkData.Thumbnail;
                    _imageBinding.SetValue(_imageUrl);
                    // The block is clickable only when there is an image to open.
                    SetOnClickListener(this);

                    _image.Visibility = ViewStates.Visible;
                }
            }

            if (userData != null)
            {
                _name.Text = userData.Username;
                _comment.Text = userData.Comment;
            }

            // The network icon is set whether or not link or user data is present.
            SetImageFromSdo(_circleNetworkImage, socialNetwork);
        }

        private void SetImageFromSdo(ImageView imageView, SocialNetworkNameSdo sdo)
        {
            // For the eltaria value the icon is hidden and no image is loaded.
            if (sdo == SocialNetworkNameSdo.eltaria)
            {
                imageView.Visibility = ViewStates.Gone;
                return;
            }

            imageView.Visibility = ViewStates.Visible;

            // The drawable name comes from the lower-cased enum name, so a value named Foo gives
            // "social_foo_logo_36dp".
            string drawableName = "social_" + sdo.ToString().ToLowerInvariant() + "_logo_36dp";
            // Reads the static int field of that name from the generated Resource.Drawable class
            // by reflection, so GetValue takes null as its instance.
            int resourceId = (int)typeof(Resource.Drawable).GetField(drawableName).GetValue(null);
            // A non-positive id falls back to the same drawable that is used as Glide's error
            // image.
            if (resourceId <= 0)
                resourceId = Resource.Drawable.llama;

            // The resource id is boxed as a Java object for Glide, and a failed load shows the
            // fallback drawable.
            GlideHelper
                .WithCurrentFragmentOrDefaultContext(imageView.Context)
                .Load((Java.Lang.Object)resourceId)
                .Apply(new RequestOptions().Error(Resource.Drawable.llama))
                .Into(imageView);

            // The theme's icon colour is applied as a colour filter on the image view.
            imageView.SetColorFilter(ThemeService.Instance.PostSocialNetworkIconColor.ToAndroidColor());
        }

        private void RestoreViews()
        {
            // _name stands for the whole cache, because all four views and the binding are set
            // together here and cleared together on detach.
            if (_name != null) return;

            _name = FindViewById<TextView>(Resource.Id.text_name);
            _text = FindViewById<TextView>(Resource.Id.text_text);
            _comment = FindViewById<TextView>(Resource.Id.text_comment);
            _image = FindViewById<ImageView>(Resource.Id.image_reshare);
            // Every lookup creates a new binding, which wraps the freshly found image view.
            _imageBinding = new UrlImageViewTargetBinding(_image);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Reacquires the views released by the last detach and restores the click listener
            // when a thumbnail URL is still remembered.
            RestoreViews();
            if (_imageUrl.IsNotNullOrEmpty())
                SetOnClickListener(this);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Drops the listener and disposes the managed wrappers. _imageUrl and
            // _circleNetworkImage are not cleared.
            SetOnClickListener(null);
            _name?.Dispose();
            _name = null;
            _text?.Dispose();
            _text = null;
            _comment?.Dispose();
            _comment = null;
            _image?.Dispose();
            _image = null;
            _imageBinding?.Dispose();
            _imageBinding = null;
        }

        /// <summary>
        /// async void because it is the click callback. It builds a one-item gallery from the
        /// thumbnail URL as a web image and shows it full-screen only.
        /// </summary>
        public async void OnClick(View v)
        {
            if (_imageUrl.IsNotNullOrEmpty())
            {
                var viewModels = new EltariaMediaImageViewModel[]
                {
                    new EltariaMediaImageViewModel(null, new UploadImageViewModel(null, _imageUrl, MediaStyleSdo.Web))
                };

                await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(new MediaGalleryViewModel.Navigation(viewModels, new MediaGalleryParametersBuilder().FullScreenOnly(true).Build()));
            }
        }
    }
}

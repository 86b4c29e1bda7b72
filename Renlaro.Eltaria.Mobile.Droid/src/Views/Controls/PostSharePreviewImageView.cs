/*
 * A RelativeLayout that inflates a layout holding one image view. Setting PostSharePreview either
 * loads the preview image through Glide with a 320 by 180 transformation and an error drawable, or
 * hides both the image and the whole control when the preview has no usable URL.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Transformations;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.PostSharePreviewImageView")]
    public class PostSharePreviewImageView : RelativeLayout
    {
        private ImageView _imageView;

        private PostSharePreviewViewModel _postSharePreview;

        public PostSharePreviewImageView(Context context, IAttributeSet attrs)
                : base(context, attrs)
        {
            // Inflating in the constructor ensures the image view exists before the
            // PostSharePreview setter can be called.
            InflateView();
        }

        public PostSharePreviewViewModel PostSharePreview
        {
            get => _postSharePreview;
            set
            {
                _postSharePreview = value;
                LoadPostSharePreviewImage(_postSharePreview);
            }
        }

        private void InflateView()
        {
            LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            // The layout is attached to this view as its children; the returned root is not
            // needed.
            _ = inflater?.Inflate(Resource.Layout.partial_post_share_preview_image, this, true);

            _imageView = FindViewById<ImageView>(Resource.Id.preview_image_view);
        }

        private void LoadPostSharePreviewImage(PostSharePreviewViewModel preview)
        {
            // A null preview changes nothing, so the previous image and visibility remain.
            if (preview is null)
                return;

            if (preview.ImageUrl.IsNotNullOrWhiteSpace())
            {
                var scaleTransformation = new OnlyScaleDownTransform(320, 180);

                // The request goes through the current fragment or the context. If loading fails,
                // the invalid-invitation drawable is shown instead.
                GlideHelper.WithCurrentFragmentOrDefaultContext(Context)
                    .Load(preview.ImageUrl)
                    .Apply(new Bumptech.Glide.Request.RequestOptions().Transform(scaleTransformation))
                    .Error(Resource.Drawable.icon_invitation_invalide)
                    .Into(_imageView);
            }
            else
            {
                // A null, empty or whitespace URL hides both the image and this control, so the
                // control takes no space in its parent.
                _imageView.Visibility = ViewStates.Gone;

                Visibility = ViewStates.Gone;
            }
        }
    }
}

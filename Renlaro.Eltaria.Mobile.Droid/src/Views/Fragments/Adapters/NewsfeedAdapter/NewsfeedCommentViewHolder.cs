/*
 * Fills a newsfeed comment row from the NewsFeedCommentItemViewModel set as DataContext. When the
 * comment has media, Bind shows the card with the first media item, sized to its stored width and
 * height. It also shows a rounded "+N" badge when more media follow, and it hides the comment text
 * when that text is blank. The view references are looked up once in the constructor and reused
 * for every item the recycled holder shows, so each branch of Bind sets visibility explicitly. The
 * image helpers defer their work to a posted callback, because sizing depends on the image view's
 * measured width.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Bumptech.Glide;
using Eltaria.DataObject.MediaDescription;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using View = Android.Views.View;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.NewsfeedAdapter
{
    public class NewsfeedCommentViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// View references found in the item layout by the constructor; Bind and both image helpers
        /// reuse them each time the holder is rebound to another comment.
        /// </summary>
        private ImageView _image;
        private CardView _cardView;
        private TextView _moreImageTv;
        private TextView _commentTv;

        /// <summary>
        /// Constructor the Android runtime uses to wrap an existing Java peer from its JNI handle;
        /// it looks up no views, so the fields stay unset on this path.
        /// </summary>
        public NewsfeedCommentViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public NewsfeedCommentViewHolder(
            View itemView,
            IMvxAndroidBindingContext context,
            StaticBindingSet staticBindingSet
        ): base(itemView, context, staticBindingSet)
        {
            _cardView = itemView.FindViewById<CardView>(Resource.Id.cardView);
            _moreImageTv = itemView.FindViewById<TextView>(Resource.Id.moreImageTv);
            _image = itemView.FindViewById<ImageView>(Resource.Id.image);
            _commentTv = itemView.FindViewById<TextView>(Resource.Id.commentTv);
        }

        public void Bind()
        {
            // Without a comment view model or an image view, the media card is hidden, so a
            // recycled row does not keep showing the previous item's picture.
            if (DataContext is NewsFeedCommentItemViewModel item && _image != null)
            {
                // Only the first media item is displayed; a null or empty media list hides the
                // card.
                if (item.MediasComment?.FirstOrDefault() is { } mediaComment)
                {
                    _cardView.Visibility = ViewStates.Visible;
                    try
                    {
                        // Cancels any load Glide still holds for this ImageView from the item it
                        // showed before, so an older result cannot land on the new comment.
                        Glide.With(_image!).Clear(_image);
                        // Image is checked by runtime type: an Android Uri goes to BindLocalImage
                        // and a string URL goes to BindEltariaMedia. Each path also needs both
                        // Width and Height in the media description; otherwise no new load starts
                        // and the view keeps the cleared state.
                        if (item.MediasComment?.FirstOrDefault()?.Image is Android.Net.Uri uri &&
                            item.MediasComment?.FirstOrDefault()?.MediaDescription.Attributes.Width is { } uriWith &&
                            item.MediasComment?.FirstOrDefault()?.MediaDescription.Attributes.Height is { } uriHeight)
                        {
                            BindLocalImage(uriWith, uriHeight, uri);
                        }
                        else if (item.MediasComment?.FirstOrDefault()?.Image is string imageUrl &&
                                 item.MediasComment?.FirstOrDefault()?.MediaDescription.Attributes.Width is { } imageWith &&
                                 item.MediasComment?.FirstOrDefault()?.MediaDescription.Attributes.Height is { } imageHeight)
                        {
                            BindEltariaMedia(imageWith, imageHeight, imageUrl);
                        }

                        // The badge counts the media beyond the first. For example, three media
                        // give Count 3, so the text reads "+2"; a single media item hides the
                        // badge.
                        if (item.MediasComment?.Count > 1)
                        {
                            _moreImageTv.FormatViewText(Android.Graphics.TypefaceStyle.Normal,15);
                            _moreImageTv.SetTextColor(Android.Graphics.Color.White);
                            // A new rounded background is built on each bind, using the theme's
                            // selected-menu-icon colour and a 15 pixel corner radius.
                            Android.Graphics.Drawables.GradientDrawable shape = new Android.Graphics.Drawables.GradientDrawable();
                            shape.SetColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.colorMenuIconSelected)));
                            shape.SetCornerRadius(15);
                            _moreImageTv.Background = shape;
                            _moreImageTv.Text =  "+" + (item.MediasComment?.Count - 1);
                            _moreImageTv.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            _moreImageTv.Visibility = ViewStates.Gone;
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures while binding media are logged and swallowed, so the comment
                        // text visibility below is still updated.
                        AppLogger.Instance.TrackException(e);
                    }
                }
                else
                {
                    _cardView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _cardView.Visibility = ViewStates.Gone;
            }

            // Hides the text view for null, empty or whitespace-only text, so an image-only
            // comment takes no space for it.
            if (DataContext is NewsFeedCommentItemViewModel btn)
            {
                if (string.IsNullOrWhiteSpace(btn.CommentText))
                {
                    _commentTv.Visibility = ViewStates.Gone;
                }
                else
                {
                    _commentTv.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Sizes the image view from the media's real dimensions and then loads the URL with Glide
        /// at that size; a blank URL leaves the view as it is.
        /// </summary>
        private void BindEltariaMedia(long realWidth, long realHeight, string imageUrl)
        {
            // Posting defers the work to the view's message queue, so MeasuredWidth is read after
            // Bind returns instead of while the recycled view may still be unmeasured.
            _image.Post(() =>
            {
                if (!string.IsNullOrWhiteSpace(imageUrl))
                {
                    int height = 0;
                    // A zero width or height gives no usable ratio, so the height then comes from
                    // GetHdRatioHeight applied to the measured width.
                    if (realWidth != 0 && realHeight != 0)
                    {
                        height = ImageHelper.GetAspectRatioHeight(_image.MeasuredWidth, (int)realWidth,
                            (int)realHeight, _image.Context.Resources.DisplayMetrics.Density);
                    }
                    else
                    {
                        height = ImageHelper.GetHdRatioHeight(_image.MeasuredWidth);
                    }
                    
                    var parameters = _image.LayoutParameters;
                    // The new height is written into the view's existing LayoutParams, and
                    // Override asks Glide for a bitmap of exactly that width and height.
                    parameters!.Height = height;

                    Glide.With(_image!)
                        .Load(imageUrl)
                        .Override(_image.MeasuredWidth, height)
                        .Placeholder(Resource.Drawable.icon_sqnogif_light)
                        .Into(_image);
                }
            });
        }
        
        /// <summary>
        /// Same sizing and Glide load as BindEltariaMedia, but for an Android Uri and without a
        /// blank check on the source.
        /// </summary>
        private void BindLocalImage(int realWidth, int realHeight, Android.Net.Uri uri)
        {
            _image.Post(() =>
            {
                int height = 0;
                if (realWidth != 0 && realHeight != 0)
                {
                    height = ImageHelper.GetAspectRatioHeight(_image.MeasuredWidth, realWidth,
                        realHeight, _image.Context.Resources.DisplayMetrics.Density);
                }
                else
                {
                    height = ImageHelper.GetHdRatioHeight(_image.MeasuredWidth);
                }
                
                var parameters = _image.LayoutParameters;
                parameters!.Height = height;

                Glide.With(_image!)
                    .Load(uri)
                    .Override(_image.MeasuredWidth, height)
                    .Placeholder(Resource.Drawable.icon_sqnogif_light)
                    .Into(_image);      
            });
        }
    }
}

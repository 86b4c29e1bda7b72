/*
 * Adds view work for the home feed on top of the tile-tracking adapter's binding, keyed on each
 * row's layout id as its view type. After the base bind, each row passes through three steps, and
 * each step checks the view type and exits early when it does not apply. Post rows get an image
 * grid sized to the screen width. Quiz-style rows get their first media image loaded with Glide.
 * Live worker-share cards are pushed down by a fixed top margin. On recycle, the same
 * layout-to-view lookup is used again to tell the grid view it is being recycled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.TileTrackingAdapterFolder;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Share;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Video;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Extensions.Collections;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.HomeFragmentAdapter
{
    /// <inheritdoc />
    public class HomeFragmentAdapter : TileTrackingAdapter
    {
        /// <inheritdoc />
        public HomeFragmentAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
        }
        
        /// <inheritdoc />
        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
        }

        /// <inheritdoc />
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The base bind runs first. The steps below then adjust the bound row, and
            // BindWorkerShare reads the holder's DataContext at this point.
            base.OnBindViewHolder(holder, position);

            // The view type is a layout resource id, and each helper below uses it to decide
            // whether it applies to this row.
            var viewType = GetItemViewType(position);
            
            BindShowMoreImageView(holder, position, viewType);
            BindQuizzImage(holder, position, viewType);
            BindWorkerShare(holder, viewType);
        }

        private void BindCarousel(RecyclerView.ViewHolder holder, int position, int viewType)
        {
            if(viewType != Resource.Layout.rowCarousel)
                return;
            
            var view = holder.ItemView.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.carouselLayout);
            view.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
        }

        private void BindQuizzImage(RecyclerView.ViewHolder holder, int position, int viewType)
        {
            // Only quiz, question and remix-quiz layouts carry this image. Every other row leaves
            // the method here without touching any view.
            if (!HasQuizzImage(viewType))
                return;
            
            var viewHolder = (StaticBindableRecyclerViewHolder) holder;
            // int.MaxValue is the marker for a layout with no known image id, and it ends the
            // method early.
            var viewId = GetQuizzImageId(viewType);
            if(viewId == int.MaxValue)
                return ;

            var imageView = viewHolder.ItemView.FindViewById<ImageView>(viewId);
            
            // Items are looked up by position only when the source is a collection of
            // MoblockViewModel. Any other source leaves the image as it is.
            if(!(ItemsSource is ICollection<MoblockViewModel> viewModels))
                return ;

            var item = viewModels.ElementAt(position);
            // A non-post item hides the image, so a recycled row does not show a picture from an
            // earlier item.
            if(!(item is PostMoblockViewModel viewModel))
            {
                imageView.Visibility = ViewStates.Gone;
                return;
            }

            // The image is shown only when the post has at least one media, and it is loaded from
            // the first media's URL.
            if (viewModel != null && viewModel.MediasViewModels.Safe().Any())
            {
                imageView.Visibility = ViewStates.Visible;
                var firstMedia = viewModel.MediasViewModels.FirstOrDefault();
             
                GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(firstMedia.Url.ToString()).Into(imageView);
            }
            else
            {
                imageView.Visibility = ViewStates.Gone;
            }
        }
        
        /// <summary>
        /// Sizes and fills the image grid of post-style rows. Two item source shapes are handled: a
        /// MoblockViewModel collection and a PostMoblockViewModel collection.
        /// </summary>
        private void BindShowMoreImageView(RecyclerView.ViewHolder holder, int position, int viewType)
        {
            if (!HasShowMoreView(viewType))
                return;
            
            var viewHolder = (StaticBindableRecyclerViewHolder) holder;
            // Resolves the grid's view id for this layout. int.MaxValue means the layout has no
            // grid, and nothing is done.
            var viewId = GetShowMoreViewId(viewType);
            
            if(viewId == int.MaxValue)
                return ;

            if (ItemsSource is ICollection<MoblockViewModel> moblockViewModels)
            {
                var moblockViewModel = moblockViewModels.ElementAt(position);
                if (moblockViewModel == null) 
                    return;
        
                if (!(viewHolder.ItemView.FindViewById<ShowMoreImageGridLayoutView>(viewId) is
                    { } showMoreImageGridLayoutView)) 
                    return;

                // Wall mode is set before any check on the item's medias, so it is also applied to
                // rows that end up hidden.
                showMoreImageGridLayoutView.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Wall;

                // A moblock that is not a post leaves the grid's visibility and height untouched.
                if (!(moblockViewModel is PostMoblockViewModel viewModel))
                    return;

                // Hiding the grid for a post without media collapses the row, so no empty square
                // is left behind.
                if (!viewModel.MediasViewModels.Safe().Any())
                {
                    showMoreImageGridLayoutView.Visibility = ViewStates.Gone;
                    return;
                }
                
                showMoreImageGridLayoutView.Visibility = ViewStates.Visible;
                
                // Several medias, or any Twitter post, get a square grid whose height equals the
                // screen width. For example, a 1080 px wide screen gives a 1080 px high grid. Only
                // a single non-Twitter media is sized from its own dimensions.
                if (viewModel.MediasViewModels.Count != 1 || viewModel.Post.SocialNetwork() == global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.twitter)
                {
                    showMoreImageGridLayoutView.LayoutParameters.Height = showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels;
                }
                else if (viewModel.MediasViewModels.FirstOrDefault() is EltariaMediaImageViewModel imageViewModel)
                {
                    var (width, height) = (imageViewModel.Width, imageViewModel.Height);
                    // A zero width or height means the image size is unknown, so the HD ratio
                    // height is used instead of the image's own aspect ratio.
                    if (width != 0 && height != 0)
                        showMoreImageGridLayoutView.LayoutParameters.Height = ImageHelper.GetAspectRatioHeight(showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels, width, height, showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.Density);
                    else
                        showMoreImageGridLayoutView.LayoutParameters.Height = ImageHelper.GetHdRatioHeight(showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels);
                }
                else
                {
                    // A single media that is not an EltariaMediaImageViewModel also falls back to
                    // the HD ratio height.
                    showMoreImageGridLayoutView.LayoutParameters.Height =ImageHelper.GetHdRatioHeight(showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels);
                }

                // The medias are bound only after the height is set, together with the post's
                // social network.
                showMoreImageGridLayoutView.BindMedias(viewModel.MediasViewModels, viewModel.Post.SocialNetwork());
                return;
            }
            
            // This branch repeats the steps above for a source typed as PostMoblockViewModel,
            // except that Twitter posts do not force a square grid here.
            if (ItemsSource is ICollection<PostMoblockViewModel> postMoblockViewModels)
            {
                var postMoblockViewModel = postMoblockViewModels.ElementAt(position);
                if(postMoblockViewModel == null)
                    return;

                if (!(viewHolder.ItemView.FindViewById<ShowMoreImageGridLayoutView>(viewId) is
                    { } showMoreImageGridLayoutView)) 
                    return;

                showMoreImageGridLayoutView.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Wall;

                if (!postMoblockViewModel.MediasViewModels.Safe().Any())
                {
                    showMoreImageGridLayoutView.Visibility = ViewStates.Gone;
                    return;
                }
                
                showMoreImageGridLayoutView.Visibility = ViewStates.Visible;

                // Any count other than one reaches this check only when there are two or more
                // medias, because an empty list already returned above.
                if (postMoblockViewModel.MediasViewModels.Count != 1)
                {
                    showMoreImageGridLayoutView.LayoutParameters.Height = showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels;
                }
                else if (postMoblockViewModel.MediasViewModels.FirstOrDefault() is EltariaMediaImageViewModel imageViewModel)
                {
                    var (width, height) = (imageViewModel.Width, imageViewModel.Height);
                    if (width != 0 && height != 0)
                        showMoreImageGridLayoutView.LayoutParameters.Height = ImageHelper.GetAspectRatioHeight(showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels, width, height, showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.Density);
                    else
                        showMoreImageGridLayoutView.LayoutParameters.Height = ImageHelper.GetHdRatioHeight(showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels);
                }
                else
                {
                    showMoreImageGridLayoutView.LayoutParameters.Height =ImageHelper.GetHdRatioHeight(showMoreImageGridLayoutView.Context.Resources.DisplayMetrics.WidthPixels);
                }

                showMoreImageGridLayoutView.BindMedias(postMoblockViewModel.MediasViewModels, postMoblockViewModel.Post.SocialNetwork());
            }
        }

        private void BindWorkerShare(RecyclerView.ViewHolder holder, int viewType)
        {
            // Applies only to the worker-share layout, and only when its bound view model reports
            // a live.
            if (viewType != Resource.Layout.Worker_Share)
                return;
          
            var viewHolder = (StaticBindableRecyclerViewHolder) holder;
            
            if (!(viewHolder.DataContext is WorkerShareViewModel workerShareViewModel) ||
            !workerShareViewModel.HasLive)
                return;
            
            if (!(holder.ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.cardView) is
                {} cardView))
                return;

            // The cast requires the card's parent to be a RelativeLayout.
            var layoutParameter = (RelativeLayout.LayoutParams) cardView.LayoutParameters;
            // Sets a 66 dp top margin, converted to pixels for the screen density. At density 2.0
            // this is 132 px.
            layoutParameter.SetMargins(0, (int) global::Android.Util.TypedValue.ApplyDimension(global::Android.Util.ComplexUnitType.Dip, 66, cardView.Context.Resources.DisplayMetrics), 0, 0);
            // The changed params are assigned back so the view picks up the new margin and lays
            // itself out again.
            cardView.LayoutParameters = layoutParameter;
        }

        private bool HasShowMoreView(int viewType)
        {
            // Lists the layouts that contain a ShowMoreImageGridLayoutView. GetShowMoreViewId must
            // map each of them to that view's id.
            switch (viewType)
            {
                case Resource.Layout.row_ImagedText:
                case Resource.Layout.rowQuiz:
                case Resource.Layout.rowOpinionPoll:
                case Resource.Layout.rowClassicLive:
                    return true;
                default:
                    return false;
            }
        }

        private int GetShowMoreViewId(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.rowClassicLive:
                    return Resource.Id.showMoreImageGridLayoutView;
                case Resource.Layout.rowOpinionPoll:
                    return Resource.Id.imageGridRowOpinionPoll;
                case Resource.Layout.row_ImagedText:
                    return Resource.Id.imageGridRowImagedText;
                case Resource.Layout.rowQuiz:
                    return Resource.Id.imageGridRowQuiz;
                default:
                    // This marker value is what BindShowMoreImageView tests for.
                    return int.MaxValue;
            }
        }
        
        private bool HasQuizzImage(int viewType)
        {
            // Gates BindQuizzImage. Image ids come separately from GetQuizzImageId.
            switch (viewType)
            {
                case Resource.Layout.rowToleoQuiz:
                case Resource.Layout.rowQuestion:
                case Resource.Layout.rowRemixQuiz:
                    return true;
                default:
                    return false;
            }
        }

        private int GetQuizzImageId(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.rowToleoQuiz:
                    return Resource.Id.ToleoImageView;
                
                case Resource.Layout.rowQuestion:
                    return Resource.Id.QuestionBackgroundImageView;
                
                default:
                    // Returned for layouts without an image id, and BindQuizzImage stops when it
                    // sees it.
                    return int.MaxValue;
            }
        }

        /// <inheritdoc />
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
                
            // Only holders whose layout has an image grid go further.
            if(!(holder is StaticBindableRecyclerViewHolder viewHolder) || !HasShowMoreView(viewHolder.ItemViewType))
                return ;
            
            // The grid is found with the same id lookup used at bind time and is told it is being
            // recycled.
            var viewId = GetShowMoreViewId(viewHolder.ItemViewType);
            if (viewHolder.ItemView.FindViewById<ShowMoreImageGridLayoutView>(viewId) is
                { } showMoreImageGridLayoutView)
                showMoreImageGridLayoutView.OnViewRecycled();
        }
    }
}

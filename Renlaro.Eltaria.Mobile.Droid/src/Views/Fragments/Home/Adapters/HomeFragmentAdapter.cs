/*
 * Adapts a home feed of moblock view models to RecyclerView rows, following one of two paths
 * picked by EltariaApp.Instance.IsWallV2Enabled. With the flag on, OnCreateViewHolder turns the
 * view type into a layout id and builds a dedicated post holder or a generic
 * StaticBindableRecyclerViewHolder. OnBindViewHolder then sets the holder's DataContext and asks
 * the post holders to bind themselves. With the flag off, creation is left to the base adapter,
 * and binding applies manual fixes on top of the base binding: the show-more image gallery, quiz
 * images, a live margin for worker shares, a PDF carousel, and dimming of read posts. Helpers look
 * up the item through ItemsSource by position. OnViewRecycled releases the show-more gallery of
 * holders that leave the screen.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using AppoMobi.Specials;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Core;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders;
using MvvmCross.DroidX.RecyclerView;
using CardView = AndroidX.CardView.Widget.CardView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Share;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters
{
    /// <summary>
    /// Adds per-layout holder creation and view adjustments to the tile-tracking base adapter.
    /// Layout ids serve as keys when choosing holders and when deciding which adjustments apply.
    /// </summary>
    public class HomeFragmentAdapter : TileTrackingAdapter
    {
        /// <summary>
        /// One snap helper is shared by every PDF carousel. A SnapHelper drives only one
        /// RecyclerView at a time, so only the most recently bound carousel snaps page by page.
        /// </summary>
        private readonly PagerSnapHelper _pagerSnapHelper = new PagerSnapHelper();
        /// <summary>
        /// Forwarded to every post holder created in the Wall V2 path. It stays null when the
        /// constructor receives none, so holders must accept a null callback.
        /// </summary>
        private Action<PostMoblockViewModel> ClickOnFirstCategory;
        public HomeFragmentAdapter(IMvxAndroidBindingContext bindingContext, Action<PostMoblockViewModel> _clickOnFirstCategory = null, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            if (_clickOnFirstCategory != null )ClickOnFirstCategory = _clickOnFirstCategory;
        }
        
        /// <summary>
        /// In the Wall V2 path the holder type follows from the layout the template selector
        /// returns for viewType. Every holder shares a binding context built on the parent's
        /// Context and the base inflater holder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (EltariaApp.Instance.IsWallV2Enabled)
            {
                //Look for an object into our layoutId:BindingSet dictionary
                var bindingContext = new MvxAndroidBindingContext(parent.Context, this.BindingContext.LayoutInflaterHolder);
                // A view type with no entry in the static binding dictionary gets an empty set, so
                // holders always receive a non-null StaticBindingSet.
                if (!StaticBindingSet.TryGetValue(viewType, out StaticBindingSet staticBinding))
                {
                    staticBinding = new StaticBindingSet();
                }
                var layoutId = ItemTemplateSelector.GetItemLayoutId(viewType);
                switch (layoutId)
                {
                    case Resource.Layout.Adapter_Container_Post_Default:
                    case Resource.Layout.Adapter_Container_Post_Linked:
                        // Create the view holder
                        var viewHolder = new PostDefaultViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding, ClickOnFirstCategory);
                        // The height is forced only after the parent has been measured and when
                        // the list holds more than one item. For example, a parent 1080 px wide
                        // gives a 1080 px tall row. On the first layout pass MeasuredWidth is 0,
                        // so rows keep the height from their layout.
                        if (parent.MeasuredWidth > 0 && ItemCount > 1)
                        {
                            //Force ItemView size to square
                            var lp = viewHolder.ItemView.LayoutParameters;
                            lp.Height = parent.MeasuredWidth;
                            viewHolder.ItemView.LayoutParameters = lp;
                        }
                        return viewHolder;
                    case Resource.Layout.Adapter_Container_Post_Twitter:
                    case Resource.Layout.Adapter_Container_Post_Twitter_Image:
                        // Twitter layouts, with and without an image, share the no-image holder,
                        // whose Bind decides what to show.
                        return new PostNoImgViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding, ClickOnFirstCategory);
                    case Resource.Layout.Adapter_Container_Post_Wechat:
                        return new PostMultiImageViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding, ClickOnFirstCategory);
                    // Return the View Holder that handle Idea Post
                    case Resource.Layout.Adapter_Container_Post_Moments_v2:
                        return new PostIdeaViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding, ClickOnFirstCategory);
                    default:
                        // These legacy share, empty-post and dark moments layouts use the generic
                        // holder, squared the same way as default posts. Id stores the layout id
                        // so it can be read back later.
                        if (layoutId == Resource.Layout.Adapter_Container_Share_V2 ||
                            layoutId == Resource.Layout.Adapter_Container_Share_V3 ||
                            layoutId == Resource.Layout.Adapter_Container_Empty_Post_Post ||
                            layoutId == Resource.Layout.Adapter_Container_Post_Moments_Dark 
                            )
                        {
                            //Non Wall V3 Posts
                            var holder = new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding)
                            {
                                Id = layoutId
                            };
  
                            if (parent.MeasuredWidth > 0 && ItemCount > 1)
                            {
                                //Force ItemView size to square
                                var lp = holder.ItemView.LayoutParameters;
                                lp.Height = parent.MeasuredWidth;
                                holder.ItemView.LayoutParameters = lp;
                            }
                            return holder;
                        }
                        else
                        {
                            // All other layouts get a generic holder at their natural height.
                            var holder = new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding)
                            {
                                Id = layoutId
                            };
                            return holder;
                        }
                }
            }
            else
            {
                // With Wall V2 off, the base adapter creates holders from its own template and
                // binding setup.
                return base.OnCreateViewHolder(parent,viewType);
            }
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
        }
        /// <summary>
        /// The base binding runs first, so the adjustments below work on a row that already holds
        /// its data.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position); 
            var viewType = GetItemViewType(position);
            // Legacy path: each helper checks the view type itself and returns without effect for
            // layouts it does not handle.
            if (!EltariaApp.Instance.IsWallV2Enabled)
            {
                //Find inside the item row any show more image view
                BindShowMoreImageView(holder, position,viewType);

                //Find inside the item row any quizz image view
                BindQuizzImage(holder, position, viewType);
                BindWorkerShare(holder, viewType);

                BindPdfCarousel(holder, position, viewType);

                var item = GetItem(position);
                if(item is PostMoblockViewModel postMoblockViewModel)
                {
                    // Read posts are dimmed to 65% opacity. The change is posted to the view's
                    // queue, so it runs after the current layout pass.
                    if (postMoblockViewModel.HasBeenRead == true)
                    {
                        Action grayView = () =>
                        {
                            holder.ItemView.Alpha = 0.65f;
                        };
                        holder.ItemView.Post(grayView);
                    }
                    else
                    {
                        // Unread rows are reset to full opacity, because a recycled view may still
                        // carry the alpha from a read post it showed before.
                        holder.ItemView.Alpha = 1;
                    }

                }
            }
            else
            {
                
                var item = GetItem(position);
                if (holder is StaticBindableRecyclerViewHolder staticHolder)
                {
                    // The DataContext is set here explicitly, so the post holders' Bind calls
                    // below see the item at this position.
                    staticHolder.DataContext = item;
                    switch (viewType)
                    {
                        case Resource.Layout.Adapter_Container_Post_Default:
                        case Resource.Layout.Adapter_Container_Post_Twitter:
                        case Resource.Layout.Adapter_Container_Post_Wechat:
                        case Resource.Layout.Adapter_Container_Post_Linked:
                        case Resource.Layout.Adapter_Container_Post_Twitter_Image:
                            // Only posts with more than one media reach the gallery binding. Of
                            // these five layouts only Post_Wechat appears in HasShowMoreView, so
                            // for the other four the call has no effect.
                            if (item is PostMoblockViewModel postMoblockViewModel)
                            {
                                if (postMoblockViewModel.Medias?.Medias?.Count > 1)
                                {
                                    BindShowMoreImageView(holder, position, viewType);
                                }
                            }
                            // Post holders derived from BasePostV2ViewHolder refresh their own
                            // views from the DataContext set above.
                            if(staticHolder is BasePostV2ViewHolder wallBaseViewHolder)
                            {
                                wallBaseViewHolder.Bind();
                            }

                            break;
                        // Both empty-post layouts show their quiz image, as on the legacy path.
                        case Resource.Layout.Adapter_Container_Empty_Post_Post:
                        case Resource.Layout.Adapter_Container_Empty_Post_Share:
                            BindQuizzImage(holder, position, viewType);
                            break;
                        case Resource.Layout.Adapter_Container_Post_Moments_v2:
                            (staticHolder as PostIdeaViewHolder)?.Bind();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Requires holder to be a StaticBindableRecyclerViewHolder, because the cast throws
        /// otherwise. The item is read by position only when ItemsSource is an
        /// ICollection&lt;MoblockViewModel&gt;. Layouts without both the indicator text and the
        /// carousel list return early.
        /// </summary>
        private void BindPdfCarousel(RecyclerView.ViewHolder holder, int position, int viewType)
        {
          

            var staticHolder = (StaticBindableRecyclerViewHolder) holder;
            var items = (ItemsSource as ICollection<MoblockViewModel>);

            if (items != null)
            {
                var post = items.ElementAt(position);
                if (post != null && post is PostMoblockViewModel postMoblock)
                {
                    var textView = staticHolder.ItemView.FindViewById<TextView>(Resource.Id.carousel_indicator);
                    var list = staticHolder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.list_pdf_carousel);
                    if (textView == null || list == null) return;
                    // The carousel appears only for posts with more than one PDF and the
                    // native-PDF flag. A post with exactly one PDF takes the else branch and hides
                    // both views.
                    if (postMoblock.MediasPdf.Count > 1 && postMoblock.IsPdfNativeIncluded)
                    {
                        // Each bind gets a new inner adapter with a fresh binding set, so no data
                        // from the holder's previous post is kept.
                        list.Adapter = new StaticBindableRecyclerAdapter(BindingContext, GetStaticBinding());
                        list.Visibility = ViewStates.Visible;
                        // The indicator decoration is added once, so a recycled holder carries a
                        // single one.
                        if (list.ItemDecorationCount == 0)
                            list.AddItemDecoration(new Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel.LinePagerIndicatorDecoration(false));
                        // Detaching first forces the next call to attach again, even when list is
                        // the view the helper was last attached to.
                        _pagerSnapHelper.AttachToRecyclerView(null); // Necessary evil for re-usage!
                        _pagerSnapHelper.AttachToRecyclerView(list);

                        ThemeHelper.FormatPdfIndicator(textView);
                        textView.Visibility = ViewStates.Visible;

                        // When the carousel shows, the layout's show-more gallery is hidden so the
                        // PDF pages and the image grid are not shown together.
                        var showMoreViewId = GetShowMoreViewId(viewType);
                        if (showMoreViewId != int.MaxValue)
                        {
                            var textPdf = (ShowMoreImageGridLayoutView)staticHolder.ItemView.FindViewById(showMoreViewId);
                            textPdf.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        textView.Visibility = ViewStates.Gone;
                        list.Visibility = ViewStates.Gone;
                    }
                }
            }
           
        }

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
        }

        /// <summary>
        /// Handles quiz and moments layouts. HasQuizzImage accepts six layouts, but GetQuizzImageId
        /// maps only four. Share_Moments and Share_Moments_v2 get int.MaxValue and are skipped.
        /// </summary>
        private void BindQuizzImage(RecyclerView.ViewHolder holder, int position, int viewType)
        {
            //Check if this viewType concern Quizz
            if (HasQuizzImage(viewType))
            {
                var staticHolder = (StaticBindableRecyclerViewHolder)holder;
                var imageId = GetQuizzImageId(viewType);
                if (imageId != int.MaxValue)
                {
                    //Find in item wallRow the ImageView
                    var imageView = (ImageView)staticHolder.ItemView.FindViewById(imageId);
                    //Check if the associate post has show more
                    var posts = ItemsSource as ICollection<MoblockViewModel>;
                    // If ItemsSource is not an ICollection<MoblockViewModel>, the image is left as
                    // it was.
                    if (posts != null)
                    {
                        var post = posts.ElementAt(position);
                        if (post is PostMoblockViewModel postViewModel)
                        {
                            // The image shows only when the post has at least one media view
                            // model. Glide then loads the first media's URL into it.
                            if (postViewModel != null && postViewModel.MediasViewModels.Safe().Any())
                            {
                                imageView.Visibility = ViewStates.Visible;
                                var media = postViewModel.MediasViewModels.FirstOrDefault();
                                GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context)
                                    .Load(media.Url.ToString())
                                    .Into(imageView);
                            }
                            else
                            {
                                imageView.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            // Items that are not posts hide the image, so a recycled row does not
                            // keep a picture from another post.
                            imageView.Visibility = ViewStates.Gone;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Both lookups are needed because ICollection&lt;T&gt; is invariant: a collection typed
        /// ICollection&lt;PostMoblockViewModel&gt; does not match
        /// ICollection&lt;MoblockViewModel&gt;, so it is tried second.
        /// </summary>
        private void BindShowMoreImageView(RecyclerView.ViewHolder holder, int position, int viewType)
        {
            //Check if this viewType concern show more
            if (HasShowMoreView(viewType))
            {
                var showMoreViewId = GetShowMoreViewId(viewType);
                if (showMoreViewId != int.MaxValue)
                {
                    //Check if it's a list of PostMoblockViewModel
                    if ((ItemsSource as ICollection<MoblockViewModel>) is ICollection<MoblockViewModel> post)
                    {
                        //Check if this viewmodel match with PostMoblockViewModel
                        if (post.ElementAt(position) is PostMoblockViewModel postViewModel)
                            BindShowMoreImageViewForPost(holder, postViewModel, showMoreViewId);
                    }
                    else
                    {
                        //Check if it's a list of PostMoblockViewModel
                        if (((ItemsSource as ICollection<PostMoblockViewModel>)?.ElementAt(position) is PostMoblockViewModel postViewModel))
                            BindShowMoreImageViewForPost(holder, postViewModel, showMoreViewId);
                    }
                }
            }
        }

        /// <summary>
        /// Sizes and fills the gallery from the post's media view models. Layouts without the
        /// gallery view return at once.
        /// </summary>
        private void BindShowMoreImageViewForPost(RecyclerView.ViewHolder viewHolder,
            PostMoblockViewModel postViewModel, int showMoreViewId)
        {
            //Find in item wallRow the ShowMoreImageView
            var showMoreView = (ShowMoreImageGridLayoutView)viewHolder.ItemView.FindViewById(showMoreViewId);
            if (showMoreView == null) return;

            // Here we don't show the media list, but just the text it belongs to (since the media itself should be shown as link preview somewhere else or doesn't exist)
            if (postViewModel.SocialNetwork == SocialNetworkNameSdo.GoogleRss)
            {
                showMoreView.Visibility = ViewStates.Gone;
                return;
            }

            //Check if the associate post has show more
            if (postViewModel.MediasViewModels.Safe().Any())
            {
                //Force ImageView size
                var imageWidth = showMoreView.Context.Resources.DisplayMetrics.WidthPixels;
                showMoreView.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Wall;
                showMoreView.PostMoblockVm = postViewModel;
                showMoreView.Visibility = ViewStates.Visible;
                //Dynamic sizing
                if (postViewModel.MediasViewModels.Count == 1 && postViewModel.Post.SocialNetwork() != SocialNetworkNameSdo.twitter)
                {
                    var media = postViewModel.MediasViewModels.FirstOrDefault() as EltariaMediaImageViewModel;
                    if (media != null)
                    {
                        var originalWidth = media.Width;
                        var originalHeight = media.Height;
                        if (originalWidth != 0 && originalHeight != 0)
                        {
                            var lp = showMoreView.LayoutParameters;
                            lp.Height = ImageHelper.GetAspectRatioHeight(imageWidth, originalWidth, originalHeight, showMoreView.Context.Resources.DisplayMetrics.Density);
                        }
                        else
                        {
                            var lp = showMoreView.LayoutParameters;
                            lp.Height = ImageHelper.GetHdRatioHeight(imageWidth);
                        }
                    }
                    else
                    {
                        var lp = showMoreView.LayoutParameters;
                        lp.Height = ImageHelper.GetHdRatioHeight(imageWidth);
                    }
                }
                else
                {
                    // Several media, or any Twitter post, get a square grid. For example, three
                    // images on a 1080 px screen give a height of 1080 px.
                    var lp = showMoreView.LayoutParameters;
                    lp.Height = imageWidth;
                }

                showMoreView.BindMedias(postViewModel.MediasViewModels, postViewModel.Post.SocialNetwork(), false, 0);
            }
            else
            {
                showMoreView.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// Runs only on the legacy path, for the worker-share layout when its item has a live
        /// session. The card is pushed down by a 66 dp top margin, for example 198 px at density 3.
        /// The cast requires the card's parent to be a RelativeLayout.
        /// </summary>
        private void BindWorkerShare(RecyclerView.ViewHolder holder, int viewType)
        {
            if (viewType == Resource.Layout.Adapter_Container_WorkerShare)
            {
                var staticHolder = holder as StaticBindableRecyclerViewHolder;
                if (staticHolder?.DataContext is WorkerShareViewModel workerShare)
                {
                    if (workerShare.HasLive)
                    {
                        var imTimerLive = holder.ItemView.FindViewById<CardView>(Resource.Id.cardContainer);
                        if (imTimerLive != null)
                        {
                            var layout = (Android.Widget.RelativeLayout.LayoutParams)imTimerLive.LayoutParameters;
                            layout.SetMargins(0, (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 66, imTimerLive.Context.Resources.DisplayMetrics), 0, 0);
                            imTimerLive.LayoutParameters = layout;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Lists the layouts that contain a ShowMoreImageGridLayoutView. Their view ids come from
        /// GetShowMoreViewId.
        /// </summary>
        private bool HasShowMoreView(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.Adapter_Container_Share_V2:
                case Resource.Layout.Adapter_Container_Twitter_Show_More:
                case Resource.Layout.Adapter_Container_Share_Twitter_v2:
                case Resource.Layout.Adapter_Container_Share_Twitter_v3:
                case Resource.Layout.Adapter_Container_Post_Wechat:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the id of the gallery view inside each layout. int.MaxValue is a sentinel for
        /// layouts without one, and callers check for it before FindViewById.
        /// </summary>
        private int GetShowMoreViewId(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.Adapter_Container_Share_Twitter_v2:
                    return Resource.Id.imageGallery;
                case Resource.Layout.Adapter_Container_Share_Twitter_v3:
                    return Resource.Id.wall_item_show_more;
                case Resource.Layout.Adapter_Container_Share_V2:
                    return Resource.Id.img_container_share_v2;
                case Resource.Layout.Adapter_Container_Twitter_Show_More:
                    return Resource.Id.wall_item_show_more;
                case Resource.Layout.Adapter_Container_Post_Wechat:
                    return Resource.Id.img_container_share_v2;
            }

            return int.MaxValue;
        }

        /// <summary>
        /// Lists the layouts treated as quiz or moments rows. A layout listed here may still have
        /// no image id in GetQuizzImageId.
        /// </summary>
        private bool HasQuizzImage(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.Adapter_Container_Empty_Post_Post:
                case Resource.Layout.Adapter_Container_Empty_Post_Share:
                case Resource.Layout.Adapter_Container_Post_Moments_Dark:
                case Resource.Layout.Adapter_Container_Post_Moments_Light:
                case Resource.Layout.Adapter_Container_Share_Moments:
                case Resource.Layout.Adapter_Container_Share_Moments_v2:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Both empty-post layouts and both moments layouts map to one of two image ids. Any other
        /// layout gets the int.MaxValue sentinel.
        /// </summary>
        private int GetQuizzImageId(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.Adapter_Container_Empty_Post_Post:
                    return Resource.Id.MomentImageView;
                case Resource.Layout.Adapter_Container_Empty_Post_Share:
                    return Resource.Id.MomentPostView;
                case Resource.Layout.Adapter_Container_Post_Moments_Dark:
                    return Resource.Id.MomentImageView;
                case Resource.Layout.Adapter_Container_Post_Moments_Light:
                    return Resource.Id.MomentPostView;
            }

            return int.MaxValue;
        }

        /// <summary>
        /// After the base cleanup, gallery layouts let their show-more view release its content so
        /// that it does not carry over into the holder's next row.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);

            if (holder is StaticBindableRecyclerViewHolder staticHolder)
            {
                if (HasShowMoreView(staticHolder.ItemViewType))
                {
                    var showMoreViewId = GetShowMoreViewId(staticHolder.ItemViewType);

                    //Find in item wallRow the show more image gallery
                    var showMoreView = (ShowMoreImageGridLayoutView)staticHolder.ItemView.FindViewById(showMoreViewId);
                    if (showMoreView != null)
                    {
                        showMoreView.OnViewRecycled();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call with one entry, keyed by the PDF carousel page
        /// layout. It tints that page's card with the theme's view background colour, read when the
        /// binding runs.
        /// </summary>
        private static  IDictionary<int,StaticBindingSet> GetStaticBinding()
        {
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();
            var staticBindingsWallSetLayoutWidescreen = new StaticBindingSet();
            staticBindingsWallSetLayoutWidescreen.Bind<CardView>(Resource.Id.pdf_carousel_view_model_card_view)
                .Do(cardView =>
                {
                    cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });
            bindingDictionary.Add(Resource.Layout.Adapter_Body_Pdf_Carousel_View_Model, staticBindingsWallSetLayoutWidescreen);
            return bindingDictionary;
        }
    }
}

/*
 * Lays out and binds the pinned-post tiles of a carousel RecyclerView, and limits how often the
 * base adapter's attach handling runs for each post. OnCreateViewHolder picks a holder type from
 * the item's layout and sizes each tile from the parent or screen width. OnBindViewHolder sets the
 * data context and rewires the click handler; for the multi-image layout it also fills or hides
 * the media grid. The _tickCounters set records posts already passed to the base attach handling,
 * and it is emptied only by OnDetachedFromWindow. UserScroll lets a post that is already recorded
 * through again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Newtonsoft.Json.Linq;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Analytics.Events;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters
{
    internal class CarouselV2TileTrackingAdapter :TileTrackingAdapter
    {
        /// <summary>
        /// Keys are ids of posts already forwarded to the base attach handling; the value is always
        /// true, and only the key's presence is checked.
        /// </summary>
        IDictionary<Guid, bool> _tickCounters;
        /// <summary>
        /// Callback given to each of the four pinned-post holders; it is null when the constructor
        /// receives none.
        /// </summary>
        Action<PostMoblockViewModel> ClickOnFirstCategory;

        /// <summary>
        /// When true, OnViewAttachedToWindow forwards a post even if its id is already recorded;
        /// nothing in this class sets it.
        /// </summary>
        public bool UserScroll = false;

        public CarouselV2TileTrackingAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSet = null, Action<PostMoblockViewModel> clickOnFirstCategory = null) : base(bindingContext, staticBindingSet)
        {
            _tickCounters = new Dictionary<Guid, bool>();
            ClickOnFirstCategory = clickOnFirstCategory;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            var androidContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // A layout type with no static binding set gets an empty one, so holders never receive
            // a missing set.
            if (!StaticBindingSet.TryGetValue(viewType, out var staticBindableAdapter))
            {
                staticBindableAdapter = new StaticBindableAdapter.StaticBindingSet();
            }

            RecyclerView.ViewHolder viewHolder;

            // The four pinned-post layouts get their own holder types along with the category
            // callback; any other layout falls back to the base holder.
            switch (ItemTemplateSelector.GetItemLayoutId(viewType))
            {
                case Resource.Layout.viewholder_pinned_post_default_eltaria:
                    viewHolder = new PinnedPostDefaultViewHolder(InflateViewForHolder(parent, viewType, androidContext), androidContext, staticBindableAdapter, ClickOnFirstCategory);
                    break;
                case Resource.Layout.viewholder_pinned_post_no_img_eltaria:
                    viewHolder = new PinnedPostNoImgViewHolder(InflateViewForHolder(parent, viewType, androidContext), androidContext, staticBindableAdapter,ClickOnFirstCategory);
                    break;
                case Resource.Layout.viewholder_pinned_post_idea_eltaria:
                    viewHolder = new PinnedPostIdeaViewHolder(InflateViewForHolder(parent, viewType, androidContext), androidContext, staticBindableAdapter, ClickOnFirstCategory);
                    break;
                case Resource.Layout.viewholder_pinned_post_multi_image_eltaria:
                    viewHolder = new PinnedPostMultiImageViewHolder(InflateViewForHolder(parent, viewType, androidContext), androidContext, staticBindableAdapter, ClickOnFirstCategory);
                    break;

                default:
                    viewHolder = base.OnCreateViewHolder(parent, viewType);
                    break;
            }

            // Set the item's width and height

            var parentWidth = 0;
            // margin_m is read as an integer resource and used as a pixel amount; it is 0 when
            // there is no current activity or no resources.
            var itemPadding = AndroidService.Instance.CurrentTopActivity?.Activity?.Resources?.GetInteger(Resource.Integer.margin_m) ?? 0;
            
            // MeasuredWidth is 0 before the parent has been measured, so the width is then
            // estimated from the screen width minus the margin on both sides.
            if (parent.MeasuredWidth > 0)
            {
                parentWidth = parent.MeasuredWidth;
            }
            else if (AndroidService.Instance.CurrentTopActivity?.Activity is { } activity)
            {
                parentWidth = (activity.GetScreenWidth() - itemPadding * 2); 
            }

            // Sizing is skipped when no width could be found or there is no current activity, so
            // the inflated layout parameters stay as they are.
            if (parentWidth > 0 && AndroidService.Instance.CurrentTopActivity?.Activity is { } currentTopActivity)
            {
                var newLayoutParams = viewHolder.ItemView.LayoutParameters;
                // Example: parentWidth 1000 and itemPadding 16 give a width of 800 with more than
                // one item or 1000 with one item, and a height of 1016 either way. ItemCount is
                // read when the holder is created, so holders created earlier keep their width.
                newLayoutParams.Width = ItemCount > 1 ? (int)(parentWidth * 0.8) : parentWidth;
                newLayoutParams.Height = parentWidth + itemPadding;
                viewHolder.ItemView.LayoutParameters = newLayoutParams;
            }

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position);
            var bindableViewHolder = (IMvxRecyclerViewHolder)holder;
            var item = GetItem(position);
            bindableViewHolder.DataContext = item;
            // Removing the handler before adding it keeps exactly one subscription when a recycled
            // holder is bound again.
            bindableViewHolder.Click -= OnViewHolderClick;
            bindableViewHolder.Click += OnViewHolderClick;

            // Layouts other than the four pinned-post ones get only the data context and the click
            // wiring.
            switch (viewType)
            {
                case Resource.Layout.viewholder_pinned_post_default_eltaria:
                    (bindableViewHolder as PinnedPostDefaultViewHolder)?.Bind();
                    break;
                case Resource.Layout.viewholder_pinned_post_no_img_eltaria:
                    (bindableViewHolder as PinnedPostNoImgViewHolder)?.Bind();
                    break;
                case Resource.Layout.viewholder_pinned_post_idea_eltaria:
                    (bindableViewHolder as PinnedPostIdeaViewHolder)?.Bind();
                    break;
                case Resource.Layout.viewholder_pinned_post_multi_image_eltaria:
                    // The media grid is bound only when the post has more than one media item;
                    // otherwise it is hidden.
                    if ((item as PostMoblockViewModel)?.Medias?.Medias?.Count > 1)
                    {
                        BindShowMoreImageView(holder, position, viewType);
                    }
                    else if (holder.ItemView.FindViewById<ShowMoreImageGridLayoutView>(GetShowMoreViewId(viewType)) is { } showMoreGridLayout)
                    {
                        showMoreGridLayout.Visibility = Android.Views.ViewStates.Gone;
                    }
                    (bindableViewHolder as PinnedPostMultiImageViewHolder)?.Bind();
                    break;
            }
        }

        void OnViewHolderClick(object sender, EventArgs e)
        {
            var holder = sender as IMvxRecyclerViewHolder;
            // The command receives null when the sender is not a bindable holder or its data
            // context is not a post.
            ItemClick?.Execute(holder?.DataContext as PostMoblockViewModel);
        }

        /// <summary>
        /// Shows the media wall for the post at this position, or hides it for SPECIAL-network
        /// posts and posts with no media view models. Does nothing when the layout has no grid or
        /// the items source is not a collection of posts.
        /// </summary>
        private void BindShowMoreImageView(RecyclerView.ViewHolder holder, int position, int viewType)
        {
            //Positionne les medias dans la vue
            if (!HasShowMoreView(viewType)) return;

            // A holder of any other type throws an InvalidCastException here.
            var staticHolder = (StaticBindableAdapter.StaticBindableRecyclerViewHolder)holder;
            var showMoreViewId = GetShowMoreViewId(viewType);
            // int.MaxValue is the "no grid" result returned by GetShowMoreViewId.
            if (showMoreViewId == int.MaxValue) return;

            // EXTRA POST ne doit pas afficher de bouton d'affichage d'images

            if (ItemsSource is ICollection<PostMoblockViewModel> list &&
                 list.ElementAt(position) is { } postMoblockViewModel)
            {
                if (staticHolder.ItemView.FindViewById<ShowMoreImageGridLayoutView>(showMoreViewId) is { } showMoreGridLayout)
                {
                    showMoreGridLayout.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Wall;

                    if (postMoblockViewModel is PostMoblockViewModel p && p.SocialNetwork == SocialNetworkNameSdo.SPECIAL) // EXTRA POST
                    {
                        showMoreGridLayout.Visibility = Android.Views.ViewStates.Gone;
                        return;
                    }

                    if (postMoblockViewModel.MediasViewModels.Safe().Any())
                    {
                        showMoreGridLayout.Visibility = Android.Views.ViewStates.Visible;
                        // Passes the adapter's current item count together with the post's media
                        // and network.
                        showMoreGridLayout.BindMedias(postMoblockViewModel.MediasViewModels, postMoblockViewModel.Post.SocialNetwork(), true, ItemCount);
                    }
                    else
                        showMoreGridLayout.Visibility = Android.Views.ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Maps a layout to the id of its media grid; only the multi-image layout has one, and
        /// every other layout gets int.MaxValue.
        /// </summary>
        int GetShowMoreViewId(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.viewholder_pinned_post_multi_image_eltaria:
                    return Resource.Id.showMore;
            }

            return int.MaxValue;
        }

        /// <summary>
        /// Same layout check as GetShowMoreViewId, returned as a bool.
        /// </summary>
        bool HasShowMoreView(int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.viewholder_pinned_post_multi_image_eltaria:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Base handling runs only for post holders whose post has an id, and only once per id
        /// until the set is cleared, unless UserScroll is true. For example, with UserScroll false,
        /// a tile scrolled away and back skips the base call the second time.
        /// </summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            if (holder is StaticBindableAdapter.StaticBindableRecyclerViewHolder castHolder)
            {
                if (castHolder.DataContext is PostMoblockViewModel postMoblock)
                {
                    var postId = postMoblock.Post?.Id;

                    if (postId == null)
                        return;

                    if (_tickCounters.TryGetValue((Guid)postId, out _) && !UserScroll)
                    {
                        return;
                    }


                    base.OnViewAttachedToWindow(holder);
                    SetTickCounter(postId);
                }

            }
        }

        /// <summary>
        /// Records the id only if it is absent, so repeat calls while UserScroll is true leave the
        /// set unchanged.
        /// </summary>
        private void SetTickCounter(Guid? postId)
        {
            if (postId != null && !_tickCounters.TryGetValue((Guid)postId, out var _))
            {
                _tickCounters.TryAdd((Guid)postId, true);
            }
        }

        /// <summary>
        /// Emptying the set lets every post reach the base attach handling again on its next
        /// attach.
        /// </summary>
        public void OnDetachedFromWindow()
        {
            _tickCounters.Clear();
        }
    }
}

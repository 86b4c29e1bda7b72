/*
 * Carousel version of tile tracking that handles only pinned posts. After a pinned post's first
 * attach, later attaches skip all base handling unless UserScroll is true. That base handling
 * includes the viewed timer and the holder's click wiring. _tickCounters records which post ids
 * have been let through, and OnDetachedFromWindow empties it.
 */
using System;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.TileTrackingAdapterFolder
{
    internal class CarouselTileTrackingAdapter : TileTrackingAdapter
    {
        /// <summary>
        /// Used as a set of post ids. The stored value is always true.
        /// </summary>
        private IDictionary<Guid, bool> _tickCounters;
        /// <summary>
        /// Set by the owner. While true, repeat attaches of a pinned post are handled again.
        /// </summary>
        public bool UserScroll;

        public CarouselTileTrackingAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            _tickCounters = new Dictionary<Guid, bool>();
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            var viewHolder = (StaticBindableRecyclerViewHolder)holder;

            Guid? postId = null;

            // Holders whose DataContext is not a pinned post get no base handling at all.
            if (viewHolder.DataContext is PinnedPostViewModel pinnedPostVM)
            {
                postId = pinnedPostVM.Post.Id;

                // For example, post A attaches for the first time: base starts its timer and A is
                // recorded. When the carousel brings A back while UserScroll is false, the method
                // returns early and no new timer starts.
                if (viewHolder.DataContext is PinnedPostViewModel && _tickCounters.TryGetValue(postId.Value, out var _) && !UserScroll)
                {
                    return;
                }

                base.OnViewAttachedToWindow(holder);
                SetTickCounter(postId);
            }
        }

        /// <summary>
        /// Adds the id only if it is absent. A null id is ignored.
        /// </summary>
        private void SetTickCounter(Guid? postId)
        {
            if (postId.HasValue && !_tickCounters.TryGetValue(postId.Value, out _))
            {
                _tickCounters.TryAdd(postId.Value, true);
            }
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            base.OnViewDetachedFromWindow(holder);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
        }

        public override void OnDetachedFromRecyclerView(AndroidX.RecyclerView.Widget.RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
        }

        /// <summary>
        /// A plain method, not an override, so the owner must call it. It clears the ids so every
        /// pinned post is handled again on its next attach.
        /// </summary>
        public void OnDetachedFromWindow()
        {
            _tickCounters.Clear();
        }
    }
}

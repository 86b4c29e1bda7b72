/*
 * Reports a post tile as viewed once it has stayed attached for about a second. Attaching a holder
 * bound to a post or pinned post starts a one-second interval subscription for that post id. Its
 * first tick cancels the subscription and sends the tracking call on a background task. Detaching
 * the view before the tick, or detaching the adapter from its RecyclerView, cancels the pending
 * subscription, so nothing is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.SocialActions.Viewed;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Tracking.Models;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.TileTrackingAdapterFolder
{
    public class TileTrackingAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Holds one pending subscription per post id. An entry means the post's view has not been
        /// reported since its latest attach.
        /// </summary>
        private IDictionary<Guid, IDisposable> _timers;

        public TileTrackingAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null)
            : base(bindingContext, staticBindingSet)
        {
            _timers = new Dictionary<Guid, IDisposable>();
        }


        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            if (holder == null)
            {
                return;
            }

            var viewHolder = (StaticBindableRecyclerViewHolder)holder;
            // The holder's own attach handling runs even when the item is not a post.
            viewHolder.OnAttachedToWindow();

            Guid? postId = null;

            var basePostVM = viewHolder.DataContext as PostMoblockViewModel;
            if (basePostVM != null)
            {
                postId = basePostVM.Post?.Id;
            }
            else
            {
                var pinnedPostVM = viewHolder.DataContext as PinnedPostViewModel;
                if (pinnedPostVM != null)
                {
                    postId = pinnedPostVM.Post?.Id;
                }
            }

            // A second attach of the same post while its timer is pending does not start another
            // timer.
            if (postId.HasValue && !_timers.TryGetValue(postId.Value, out _))
            {
                // CombineLatest pairs each interval tick with the post id, so the id is first
                // emitted after one second. ObserveOn captures the current SynchronizationContext,
                // so ticks come back to the attaching thread. This relies on that thread, such as
                // the UI thread, having a context.
                var request = Observable.CombineLatest(Observable.Interval(TimeSpan.FromSeconds(1)), Observable.Return(postId.Value), (time, id) => id)
                    .ObserveOn(new SynchronizationContextScheduler(SynchronizationContext.Current))
                    .Subscribe(TrackTileViewed);
                _timers.TryAdd(postId.Value, request);
            }
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            var viewHolder = (StaticBindableRecyclerViewHolder)holder;
            viewHolder.OnDetachedFromWindow();

            Guid? postId = null;

            var basePostVM = viewHolder.DataContext as PostMoblockViewModel;
            if (basePostVM != null)
            {
                postId = basePostVM.Post?.Id;
            }
            else
            {
                var pinnedPostVM = viewHolder.DataContext as PinnedPostViewModel;
                if (pinnedPostVM != null)
                {
                    postId = pinnedPostVM.Post?.Id;
                }
            }

            // Cancels the pending report, so a post detached within a second is not tracked.
            if (postId.HasValue)
            {
                TryDisposeTrackTileRequest(postId.Value);
            }
        }

        public override void OnDetachedFromRecyclerView(AndroidX.RecyclerView.Widget.RecyclerView recyclerView)
        {
            // The keys are copied first because TryDisposeTrackTileRequest removes entries, and
            // changing the dictionary while enumerating it would throw.
            var postIds = _timers.Keys.Safe().ToList();
            for (int i = 0; i < postIds.Count; i++)
            {
                var postId = postIds[i];
                TryDisposeTrackTileRequest(postId);
            }

            base.OnDetachedFromRecyclerView(recyclerView);
        }

        private void TrackTileViewed(Guid postId)
        {
            // Only the first tick finds the entry, so each timer reports at most once. Because the
            // id is removed, a later attach can start a new timer and report again.
            if (TryDisposeTrackTileRequest(postId))
            {
                Task.Run(() =>
                {
                    var trackingService = TrackingService.Instance;

                    var request = new TrackTileViewedRequest
                    {
                        ObjectToPost = new ViewedActionSdo
                        {
                            ActionDate = DateTime.UtcNow,
                            ChannelId = EltariaApp.Instance.ChannelNavigationTracker,
                            PotIds = new List<Guid> { postId }
                        }
                    };
                    // Runs on a thread-pool task, away from the thread delivering the tick.
                    trackingService.TrackTileViewed(postId);
                });
            }
        }

        /// <summary>
        /// Disposes and removes the post's subscription. It returns true only if one was pending.
        /// </summary>
        private bool TryDisposeTrackTileRequest(Guid postId)
        {
            if (_timers.TryGetValue(postId, out var subscription))
            {
                subscription.Dispose();
                subscription = null;
                _timers.Remove(postId);
                return true;
            }

            return false;
        }
    }

}

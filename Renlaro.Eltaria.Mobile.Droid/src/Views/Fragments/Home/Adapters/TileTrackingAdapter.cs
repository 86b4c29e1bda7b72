/*
 * Records a tile-viewed event once a post tile has stayed attached for one second. Attaching a
 * holder whose data is a post tile starts a one-second timer keyed by the post id. The timer's
 * first tick removes it and reports the view, while detaching the holder before then cancels it.
 * Detaching the adapter from its RecyclerView cancels every pending timer. The timer dictionary is
 * shared by all these paths and holds at most one timer per post id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Bumptech.Glide.Load.Resource.Gif;
using Google.Android.Material.Button;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.UserInformation;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Theme;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using Exception = System.Exception;
using TimeSpan = System.TimeSpan;
using Double = System.Double;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters
{
    public class TileTrackingAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Pending view timers by post id; an entry lives from attach until the first tick, the
        /// holder's detach or the adapter's detach.
        /// </summary>
        private IDictionary<Guid, IDisposable> _timers;

        public TileTrackingAdapter(IMvxAndroidBindingContext bindingContext,
                                        IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            _timers = new Dictionary<Guid, IDisposable>();
        }

        public override void
            OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            if (holder is null) {
                return;
            }

            StaticBindableRecyclerViewHolder baseHolder = (StaticBindableRecyclerViewHolder)holder;
            baseHolder.OnAttachedToWindow();

            Guid? postId = null;
            if (baseHolder.DataContext is PostMoblockViewModel tileModelPost) {
                postId = tileModelPost.Post?.Id;
            }

            // A post already waiting on a timer is not given a second one, so a post id is
            // reported at most once per pending timer.
            if (postId.HasValue && !_timers.TryGetValue(postId.Value, out IDisposable trackTileViewedRequest) ) {
                // Interval emits every second, and CombineLatest with the single post id turns
                // each tick into that id. Ticks are observed on the synchronization context
                // current at attach time, so TrackTileViewed and its dictionary changes run there.
                trackTileViewedRequest = Observable.Interval(TimeSpan.FromSeconds(1)).CombineLatest(Observable.Return(postId.Value), (time, id) => id)
                    .ObserveOn(new SynchronizationContextScheduler(SynchronizationContext.Current))
                    .Subscribe(TrackTileViewed);

                _timers.TryAdd(postId.Value, trackTileViewedRequest);  
            }
        }

        public override void
            OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            StaticBindableRecyclerViewHolder baseHolder = (StaticBindableRecyclerViewHolder)holder;
            baseHolder.OnDetachedFromWindow();

            Guid? postId = null;
            if (baseHolder.DataContext is PostMoblockViewModel tileModelPost) {
                postId = tileModelPost.Post?.Id;
            }

            if (postId.HasValue) {
                TryDisposeTrackTileRequest(postId.Value);
            }
        }

        // To dispose Interval Observable
        public override void
            OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            // Walks the keys from last to first by index, disposing and removing each timer
            // through TryDisposeTrackTileRequest.
            for (int i = _timers.Keys.Safe().Count - 1; i >= 0; i--) {
                var key = _timers.Keys.ElementAt(i);
                TryDisposeTrackTileRequest(key);
            }

            base.OnDetachedFromRecyclerView(recyclerView);
        }

        private void TrackTileViewed(Guid postId)
        {
            // Tracking happens only if the timer was still registered: the first tick disposes it,
            // so later ticks and ticks arriving after a detach report nothing. Reattaching the
            // tile later starts a fresh timer and can report again.
            if (TryDisposeTrackTileRequest(postId)) {
                TrackingService.Instance.TrackTileViewed(postId);
            }
        }

        /// <summary>
        /// Returns true when a timer for the id existed and was disposed and removed, false
        /// otherwise.
        /// </summary>
        private bool TryDisposeTrackTileRequest(Guid postId)
        {
            if (_timers.TryGetValue(postId, out var disposable)) {

                disposable.Dispose();
                disposable = null;
                _timers.Remove(postId);

                return true;
            }

            return false;
        }
    }
}

/*
 * A horizontal, page-snapping MvvmCross recycler view used as a carousel. Construction reads the
 * page duration, auto-scroll, page indicator and popup settings from layout attributes. It also
 * installs a PagerSnapHelper and, optionally, a line page indicator. While the view is attached,
 * an optional timer advances one page every _pageDuration seconds on the main thread, and a
 * SnapOnScrollListener reports snapped positions to OnSnapPositionChange. That callback moves
 * FocusedPosition, clears IsFocused on the previous item and sets it on the new one. It also
 * updates ViewModel.CurrentPost and the media viewer's buttons. The tracking adapter's UserScroll
 * flag separates drags from automatic scrolls.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using System;
using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using System.Reactive.Concurrency;
using MvvmCross.DroidX.RecyclerView.AttributeHelpers;
using MvvmCross.Platforms.Android.Binding.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.TileTrackingAdapterFolder;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Carousel;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Xamarin.Essentials;
using System.Threading;
using System.Reactive.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.carousel.MvxCarouselRecyclerView")]
    public class MvxCarouselRecyclerView : MvxRecyclerView, ISnapPositionChangeListener
    {
        private readonly int _pageDuration;
        private readonly bool _shouldAutoScroll;
        private readonly bool _shouldDisplayPageIndicator;
        private readonly bool _isWhatsUpPopup;
        private SnapOnScrollListener _snapOnScrollListener;
        private System.IDisposable _autoScrollTimerDisposable;
        private PagerSnapHelper _pagerSnapHelper;
        /// <summary>
        /// -1 means no item has been focused yet, and OnSnapPositionChange then skips reading a
        /// previous item.
        /// </summary>
        private int _focusedPosition = -1;

        /// <summary>
        /// This constructor sets up nothing: no layout manager, no snap helper, and the read-only
        /// settings keep their defaults.
        /// </summary>
        public MvxCarouselRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxCarouselRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public MvxCarouselRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs, defStyle, new MvxCarouselRecyclerViewAdapter())
        {
        }

        public MvxCarouselRecyclerView(Context context, IAttributeSet attrs, int defStyle,
            IMvxRecyclerAdapter adapter)
            : base(context, attrs, defStyle, adapter)
        {
            // With a null adapter, no layout manager, snap helper or decoration is installed, and
            // every setting stays at its default.
            if (adapter == null)
                return;

            var layoutManager = new CatchExceptionLinearLayoutManager(context, LinearLayoutManager.Horizontal, false);

            SetLayoutManager(layoutManager);

            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            var itemTemplateSelector = MvxRecyclerViewAttributeExtensions.BuildItemTemplateSelector(context, attrs, itemTemplateId);

            _pageDuration = this.ReadCarouselRecyclerViewPageDuration(context, attrs);
            _shouldDisplayPageIndicator = this.ReadCarouselRecyclerViewShouldDisplayPageIndicator(context, attrs);
            _shouldAutoScroll = this.ReadCarouselRecyclerViewShouldAutoScroll(context, attrs);
            _isWhatsUpPopup = this.ReadCarouselRecyclerViewIsWhatsUpPopup(context, attrs);

            // The template selector built from the layout attributes is handed to the adapter
            // before the adapter is attached to the view.
            adapter.ItemTemplateSelector = itemTemplateSelector;

            Adapter = adapter;

            // Without a template attribute, Android's simple list item layout is used. It is
            // applied only when the selector is the default one; a custom selector chooses its own
            // layouts.
            if(itemTemplateId == 0)
            {
               itemTemplateId = Android.Resource.Layout.SimpleListItem1;
            }

            if(itemTemplateSelector.GetType() == typeof(MvvmCross.DroidX.RecyclerView.ItemTemplates.MvxDefaultTemplateSelector))
            {
                ItemTemplateId = itemTemplateId;
            }


            _pagerSnapHelper = new PagerSnapHelper();
            // The same helper makes each fling settle on a single item and is later asked by
            // SnapOnScrollListener for the snapped position.
            _pagerSnapHelper.AttachToRecyclerView(this);

            if(_shouldDisplayPageIndicator)
            {
                this.AddItemDecoration(new LinePagerIndicatorDecoration(_isWhatsUpPopup));
            }
             
            // This tells RecyclerView that the view's size does not depend on the adapter
            // contents, so item changes need no full relayout.
            HasFixedSize = true;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Any drag marks the tracking adapter's scroll as user-driven; TriggerAutoScroll sets
            // the flag back to false.
            if (e.Action == MotionEventActions.Move)
            {
                var adapter = this.Adapter as CarouselTileTrackingAdapter;

                if (adapter != null)
                {
                    adapter.UserScroll = true;
                }
            }

            return base.OnTouchEvent(e);
        }

        public ICarouselViewModel ViewModel { get; set; }

        public event EventHandler<int> FocusedPositionChanged;

        public int FocusedPosition
        {
            get
            {
                return _focusedPosition;
            }
            set
            {
                _focusedPosition = value;
                // The event fires on every assignment, even when the value is unchanged.
                FocusedPositionChanged?.Invoke(this, _focusedPosition);
            }
        }


        public void SetCurrentItem(int index)
        {
            FocusedPosition = index;
            // This jumps without animation after setting FocusedPosition directly; the snap
            // listener can still report the same position later.
            this.ScrollToPosition(index);
        }

        /// <summary>
        /// Advances one item and wraps around at the end. With 5 items, focus 4 goes to 0 and focus
        /// 1 goes to 2. With focus -1 the target is 0, and it is also 0 when the list is empty,
        /// because -1 then equals ItemCount - 1.
        /// </summary>
        private void TriggerAutoScroll(long interval)
        {
            if (Adapter is MvvmCross.DroidX.RecyclerView.MvxRecyclerAdapter adapter)
            {
                CarouselSmoothScroller carouselSmoothScroller = new CarouselSmoothScroller(Context);
                if (FocusedPosition == adapter.ItemCount - 1)
                {
                    carouselSmoothScroller.TargetPosition = 0;
                    GetLayoutManager().StartSmoothScroll(carouselSmoothScroller);
                }
                else
                {
                    carouselSmoothScroller.TargetPosition = FocusedPosition + 1;
                    GetLayoutManager().StartSmoothScroll(carouselSmoothScroller);
                }

                var trackingAdapter = this.Adapter as CarouselTileTrackingAdapter;

                if (trackingAdapter != null)
                {
                    // The flag is cleared after the automatic scroll has started, so that scroll
                    // is not counted as a user scroll.
                    trackingAdapter.UserScroll = false;
                }
            }
        }

        protected override async void OnAttachedToWindow()
        {
            if (_shouldAutoScroll)
            {
                // If this await completes asynchronously, the scroll listener registration and
                // base.OnAttachedToWindow run only after the method has already returned to
                // Android.
                SynchronizationContext scheduler = await MainThread.GetMainThreadSynchronizationContextAsync();

                // Each tick is marshalled to the main thread, because TriggerAutoScroll touches
                // views and the layout manager.
                _autoScrollTimerDisposable = Observable.Interval(TimeSpan.FromSeconds(_pageDuration))
                                              .ObserveOn(new SynchronizationContextScheduler(scheduler))
                                              .Subscribe(TriggerAutoScroll);
            }

            // With NotifyOnScroll, focus moves as soon as the snap target changes during a drag,
            // not only when scrolling stops. A new listener is added on each attach and removed on
            // detach, so listeners do not pile up.
            _snapOnScrollListener = new SnapOnScrollListener(this._pagerSnapHelper, SnapOnScrollListener.NotificationBehaviour.NotifyOnScroll, this);
            AddOnScrollListener(_snapOnScrollListener);

            base.OnAttachedToWindow();
        }


        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            RemoveOnScrollListener(_snapOnScrollListener);

            // Disposing the timer stops auto-scroll ticks while the view is detached.
            // OnAttachedToWindow creates a new timer.
            if(_autoScrollTimerDisposable != null)
            {
                _autoScrollTimerDisposable.Dispose();
                _autoScrollTimerDisposable = null;
            }

            if (this.Adapter is CarouselTileTrackingAdapter adapter)
            {
                adapter.OnDetachedFromWindow();
            }
        }

        //SnapOnScrollListener Callback method
        public void OnSnapPositionChange(int position)
        {
            if (this.Adapter != null)
            {
                object prev = null;
                // curr is read before FocusedPosition changes, using the position the snap helper
                // reported.
                var curr = this.Adapter.GetItem(position);

                // prev is read at the old FocusedPosition, while that is still in the list (an item
                // may have been removed since), before it is overwritten with the new one.
                if (FocusedPosition != -1 && FocusedPosition < GetAdapter().ItemCount)
                {
                    prev = this.Adapter.GetItem(FocusedPosition);
                }

                // When the current item is focusable, FocusedPosition is assigned again below, so
                // FocusedPositionChanged fires twice for one snap.
                FocusedPosition = position;

                if(ViewModel != null)
                {
                    // Only post items update CurrentPost; any other item leaves the previous post
                    // in place.
                    if(curr is IPostCarouselViewModel post)
                    {
                        ViewModel.CurrentPost = post.Post;
                    }
                }

                //Set 'IsFocused' for previous focused item to False
                if (prev != null)
                {
                    // A previous item may be a wrapper whose inner ViewModel holds the focus flag,
                    // or it may be focusable directly; both forms are cleared.
                    if(prev is IMvxCarouselItemViewModel prevItem)
                    {
                        if( prevItem.ViewModel is IFocusableCarouselItemViewModel focusableVmItem)
                            focusableVmItem.IsFocused = false;
                    }
                    else if (prev is IFocusableCarouselItemViewModel focusablePrev)
                        focusablePrev.IsFocused = false;
                }

                //Set 'IsFocused' current item to True & set this.FocusedPosition
                if (curr is IFocusableCarouselItemViewModel focusableCurr)
                {
                    focusableCurr.IsFocused = true;
                    FocusedPosition = position;

                    // For an image, the rotate and download buttons go back to the viewer's own
                    // reset values, and the YouTube button is hidden.
                    if(curr is EltariaMediaImageViewModel image)
                    {
                        image.Parent.ResetShowRotateButtonValue();
                        image.Parent.ResetShowDownloadButtonValue();
                        image.Parent.ShowOpenYoutubeButton = false;
                    }
                    else if ((curr is EltariaMediaLocalVideoViewModel) || (curr is EltariaMediaVideoViewModel))
                    {
                        // For a remote video, rotate and download are hidden. The YouTube button
                        // is restored only when the provider is Youtube; a missing or different
                        // provider hides it.
                        if (curr is EltariaMediaVideoViewModel vd)
                        {
                            vd.Parent.ShowRotateButton = false;
                            vd.Parent.ShowDowloadButton = false;
                            if (vd.Provider.HasValue)
                            {
                                if (vd.Provider == global::Eltaria.DataObject.MediaPlayers.EmbedMediaPlayerProviderSdo.Youtube)
                                {
                                    vd.Parent.ResetShowOpenYoutubeButtonValue();
                                }
                                else
                                {
                                    vd.Parent.ShowOpenYoutubeButton = false;
                                }
                            }
                            else
                            {
                                vd.Parent.ShowOpenYoutubeButton = false;
                            }
                        }

                        // A local video hides all three buttons.
                        if (curr is EltariaMediaLocalVideoViewModel lv)
                        {
                            lv.Parent.ShowRotateButton = false;
                            lv.Parent.ShowDowloadButton = false;
                            lv.Parent.ShowOpenYoutubeButton = false;
                        }
                    }
                }
            }
        }
    }
}

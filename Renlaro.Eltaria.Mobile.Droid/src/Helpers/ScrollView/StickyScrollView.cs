/*
 * ScrollView that can pin one child view to its top while the user scrolls past it, handing the
 * decisions to a StickyScrollPresenter. After the first global layout, the presenter reads the
 * header id from the StickyScrollView styleable attributes and calls InitHeaderView. From then on,
 * each scroll change goes to the presenter, which calls back StickHeader or FreeHeader. An
 * optional IScrollViewListener receives scroll and over-scroll events, and the presenter's
 * Scrolled flag is kept in a Bundle across state saving.
 */
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Interfaces;
using Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Presenters;
using Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Providers;
using Android.Util;
using Android.OS;
using Android.Runtime;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Services;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView
{
    [Register("renlaro.eltaria.mobile.droid.helpers.scrollview.StickyScrollView")]
    public class StickyScrollView : Android.Widget.ScrollView, Android.Views.ViewTreeObserver.IOnGlobalLayoutListener,IStickyScrollPresentation
    {
        private IScrollViewListener _scrollViewListener;
        private Android.Views.View _stickyHeaderView;

        protected StickyScrollView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Bundle keys shared by OnSaveInstanceState and OnRestoreInstanceState, so both read and
        /// write the same entries.
        /// </summary>
        private const string ScrollState = "scroll_state";
        private const string SuperState = "super_state";

        private StickyScrollPresenter _stickyScrollPresenter;

        public StickyScrollView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Only this constructor and the next one create the presenter and register for the first
        /// global layout. The scroll, header-state and save/restore overrides below use the
        /// presenter, so they need one of these two.
        /// </summary>
        public StickyScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var resourceProvider = new ResourceProvider(context, attrs, Resource.Styleable.StickyScrollView);
            _stickyScrollPresenter = new StickyScrollPresenter(this, resourceProvider);
            ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public StickyScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            var resourceProvider = new ResourceProvider(context, attrs, Resource.Styleable.StickyScrollView);
            _stickyScrollPresenter = new StickyScrollPresenter(this, resourceProvider);
            ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public StickyScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public void OnGlobalLayout()
        {
            // Index 0 of the StickyScrollView styleable is read as the header view id. The
            // listener is removed right after, so the header position is captured once, at the
            // first layout.
            _stickyScrollPresenter.OnGlobalLayoutChange(0);
            ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
        }

        /// <summary>
        /// Adds up Top values along the parent chain until the parent is the root view: a view at
        /// 30 inside a parent at 100 that sits on the root gives 130. Every ancestor below the root
        /// must be a View for the cast to succeed.
        /// </summary>
        private int GetRelativeTop(Android.Views.View view)
        {
            if (view.Parent == view.RootView)
            {
                return view.Top;
            }
            return view.Top + GetRelativeTop((Android.Views.View)view.Parent);
        }

        /// <summary>
        /// The id must resolve to a descendant of this view, because its Top is read at once. Top
        /// is relative to the header's direct parent and becomes the scroll offset where pinning
        /// starts.
        /// </summary>
        public void InitHeaderView(int id)
        {
            _stickyHeaderView = FindViewById(id);
            _stickyScrollPresenter.InitStickyHeader(_stickyHeaderView.Top);
        }

        public void FreeHeader()
        {
            if (_stickyHeaderView != null)
            {
                _stickyHeaderView.TranslationY = 0;
                // A Z of 0 puts the header back in normal drawing order; StickHeader raises it to
                // 1 so it draws above the content scrolling beneath it.
                _stickyHeaderView.SetTranslationZ(0);
            }
        }

        public void StickHeader(int translationY)
        {
            if (_stickyHeaderView != null)
            {
                _stickyHeaderView.TranslationY = translationY;
                _stickyHeaderView.SetTranslationZ(1);
            }
        }

        protected override void OnScrollChanged(int mScrollX, int mScrollY, int oldX, int oldY)
        {
            base.OnScrollChanged(mScrollX, mScrollY, oldX, oldY);
            // The presenter runs before the listener, so the listener already sees the updated
            // header state.
            _stickyScrollPresenter.OnScroll(mScrollY);
            if (_scrollViewListener != null)
            {
                _scrollViewListener.OnScrollChanged(mScrollX, mScrollY, oldX, oldY);
            }
        }

        public IScrollViewListener GetScrollViewListener()
        {
            return _scrollViewListener;
        }

        public void SetScrollViewListener(IScrollViewListener scrollViewListener)
        {
            _scrollViewListener = scrollViewListener;
        }

        public bool IsHeaderSticky()
        {
            return _stickyScrollPresenter.IsHeaderSticky();
        }

        protected override void OnOverScrolled(int scrollX, int scrollY, bool clampedX, bool clampedY)
        {
            base.OnOverScrolled(scrollX, scrollY, clampedX, clampedY);
            if (_scrollViewListener != null)
            {
                // The listener gets OnScrollStopped from every over-scroll callback the base class
                // makes, with clampedY true when the vertical position was held at a limit.
                _scrollViewListener.OnScrollStopped(clampedY);
            }
        }

        protected override IParcelable OnSaveInstanceState()
        {
            // Wraps the base state under SuperState and adds the presenter's Scrolled flag.
            var bundle = new Bundle();
            bundle.PutParcelable(SuperState, base.OnSaveInstanceState());
            bundle.PutBoolean(ScrollState, _stickyScrollPresenter.Scrolled);
            return bundle;
        }

        protected override void OnRestoreInstanceState(IParcelable state)
        {
            // A Bundle from OnSaveInstanceState is unwrapped before the base restores; any other
            // state goes to the base unchanged.
            if (state is Bundle)
            {
                var bundle = state as Bundle;
                _stickyScrollPresenter.Scrolled = bundle.GetBoolean(ScrollState);
                state = bundle.GetParcelable(SuperState) as IParcelable;
            }
            base.OnRestoreInstanceState(state);
        }
    }
}

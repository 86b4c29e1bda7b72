/*
 * Shows a slide-in facets panel built on a LinearLayout. On first bind it inflates its layout,
 * themes the list container and gives the RecyclerView a static bindable adapter that formats
 * header item titles. ToggleMenu animates the panel in or out from the right over a fading
 * background and raises VisibilityChanged. The ViewModel property, _cachedDataContext and
 * _isAttachedToWindow keep the data context across detach and attach. Dispose clears the bindings
 * and the cache.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.FacetsView")]
    public class FacetsView : LinearLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Context saved at detach or assigned while detached, and written back on attach.
        /// </summary>
        object _cachedDataContext;
        /// <summary>
        /// True between attach and detach, and it routes ViewModel assignments.
        /// </summary>
        bool _isAttachedToWindow;
        /// <summary>
        /// Raised by ToggleMenu with the requested state as soon as the animations start, not when
        /// they end.
        /// </summary>
        public event EventHandler<bool> VisibilityChanged;

        public FacetsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The inflater holder is needed to build the binding context used for inflation and
            // for the adapter.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a FacetsView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // MvvmCross runs this once a data context is present.
            this.DelayBind(() =>
            {
                ViewModel?.ToString();

                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.FacetsView, this);
                }

                // This call sits outside the Content check, so each run of the action repaints the
                // list container and replaces the adapter.
                this.InitLayout();
            });
        }
        protected FacetsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        private void InitLayout()
        {
            // Both ids must exist in the inflated layout, because the lookups are not null
            // checked.
            var listContainer = Content.FindViewById<RelativeLayout>(Resource.Id.fvp_listContainer);
            listContainer.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var compositeFacetsRecyclerView = Content.FindViewById<MvxRecyclerView>(Resource.Id.fvp_compositeFacetsRecyclerView);
            // The adapter shares this view's binding context and receives the per-layout
            // formatting map built below.
            compositeFacetsRecyclerView.Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, this.GetStaticBindingSet());
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            // Keyed by item layout resource id, and only the header item layout gets an entry.
            var staticBindingSet = new Dictionary<int, StaticBindingSet>();
            var headerBindingSet = new StaticBindingSet();
            // The Do action applies filter section title styling to the header's title label.
            headerBindingSet.Bind<TextView>(Resource.Id.ctf_headerTitleLabel).Do(textView =>
            {
                ThemeHelper.FormatFilterSectionTitle(textView);
            });
            staticBindingSet.Add(Resource.Layout.CompositeTagFacetsItemHeader, headerBindingSet);

            return staticBindingSet;
        }

        #region Android Bindings
        /// <summary> 
        /// ViewModel Property 
        /// Binds to the view's DataContext and performs re-binding if the view is
        /// already attached to the window. Since the DataContext is cleared when the view
        /// is detached from the window, we have to perform "special treatment" to preserve
        /// the DataContext across detach-attach operations. 
        /// </summary>
        /// <value>The view model.</value>
        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get
            {
                return AndroidBindingContext.DataContext;
            }
            set
            {
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    this.Content?.Invalidate();
                    this.Invalidate();
                }
                else
                {
                    // Detached: the value is kept for OnAttachedToWindow and the live context is
                    // emptied.
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get { return AndroidBindingContext; }
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // clear all bindings so we don't get called after disposal
                this.ClearAllBindings();

                // clear our own cache - so we don't try to rebind anymore
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;

            // if our bindings were disconnected, then reconnect them
            if (_cachedDataContext != null && ViewModel == null)
            {
                // The flag is already true, so this assignment binds and invalidates instead of
                // caching again.
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // preserve view's DataContext binding.
            _cachedDataContext = ViewModel;
            // The view is still attached here, so the null clears the live context and keeps the
            // value saved above.
            ViewModel = null;

            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }
        #endregion

        public void ToggleMenu(bool value)
        {
            // There is nothing to animate before the layout is inflated.
            if (Content == null)
            {
                return;
            }

            // Fresh animations are built on each call, so the end handler added below belongs only
            // to this call's exit slide.
            var inRight = this.CreateInFromRightAnimation();
            var outToRight = this.CreateOutToRight();
            var entranceBackgroundAnimation = this.CreateEntranceBackgroundAnimation();
            var exitBackgroundAnimation = this.CreateExitBackgroundAnimation();
            var container = Content.FindViewById<RelativeLayout>(Resource.Id.fvp_facetsContainer);
            var backgroundLayout = Content.FindViewById<FrameLayout>(Resource.Id.fvp_backgroundLayout);
            var list = Content.FindViewById<RelativeLayout>(Resource.Id.fvp_listContainer);

            if (value)
            {
                // The container is made visible before the animations start, so the entrance can
                // be seen.
                container.Visibility = ViewStates.Visible;
                backgroundLayout.StartAnimation(entranceBackgroundAnimation);
                list.StartAnimation(inRight);
            }
            else
            {
                backgroundLayout.StartAnimation(exitBackgroundAnimation);
                list.StartAnimation(outToRight);

                // The container stays visible while the list slides out, then collapses to Gone
                // when the slide ends.
                outToRight.AnimationEnd += (sender, args) =>
                {
                    container.Visibility = ViewStates.Gone;
                };

            }

            // Raised immediately, before an exit animation has finished.
            this.VisibilityChanged?.Invoke(this, value);
        }

        private Animation CreateEntranceBackgroundAnimation()
        {
            // Fades from 0 to 1 opacity over 150 ms, speeding up as it goes.
            var animation = new AlphaAnimation(0, 1);
            animation.Interpolator = new AccelerateInterpolator();
            animation.Duration = 150;
            return animation;
        }

        private Animation CreateExitBackgroundAnimation()
        {
            // Fades from 1 to 0 over 150 ms, the reverse of the entrance fade.
            var animation = new AlphaAnimation(1, 0);
            animation.Interpolator = new AccelerateInterpolator();
            animation.Duration = 150;
            return animation;
        }

        private Animation CreateOutToRight()
        {
            // X moves from 0 to 1.0 times the parent's width while Y stays at 0. With a 400 px
            // parent, the list ends 400 px to the right.
            var animation = new TranslateAnimation(Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, +1.0f, Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, 0.0f);
            animation.Duration = 150;
            // Decelerates, so the exit starts fast and eases out.
            animation.Interpolator = new DecelerateInterpolator();
            return animation;
        }

        private Animation CreateInFromRightAnimation()
        {
            // Mirror of the exit: the list starts 1.0 parent width to the right and ends at 0,
            // accelerating over 150 ms.
            var animation = new TranslateAnimation(Dimension.RelativeToParent, +1.0f,
                Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f,
                Dimension.RelativeToParent, 0.0f);
            animation.Duration = 150;
            animation.Interpolator = new AccelerateInterpolator();
            return animation;
        }
    }
}

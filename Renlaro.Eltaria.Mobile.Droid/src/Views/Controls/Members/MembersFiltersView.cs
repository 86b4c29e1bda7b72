/*
 * Shows the member filters as a panel that slides in from the right while its background fades in,
 * and binds it through a binding context the view creates itself. Inflating view_members_filters
 * and setting up the filter list adapter both wait until that binding context first receives a
 * data context. _cachedDataContext and _isAttachedToWindow, shared by the ViewModel setter and the
 * window attach and detach callbacks, keep the data context live only while the view is attached
 * and hold it aside while detached. ToggleMenu returns without effect until Content has been
 * inflated.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;
using System;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Members
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.members.MembersFiltersView")]
    public class MembersFiltersView : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the view model while the view is detached. The ViewModel setter and
        /// OnDetachedFromWindow write it, and OnAttachedToWindow reads it.
        /// </summary>
        private object _cachedDataContext;
        /// <summary>
        /// True from OnAttachedToWindow until the end of OnDetachedFromWindow; while it is false,
        /// ViewModel assignments are only cached.
        /// </summary>
        private bool _isAttachedToWindow;
        /// <summary>
        /// Carries the state ToggleMenu was asked for, raised at the start of the animation and not
        /// at its end.
        /// </summary>
        public event EventHandler<bool> VisibilityChanged;

        public MembersFiltersView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Bound layouts are inflated through the inflater holder, so a context without one
            // cannot host this view.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a MembersFiltersView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(
                context,
                (IMvxLayoutInflaterHolder)context);

            // This runs once the binding context has a data context, which the ViewModel setter
            // allows only while the view is attached.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                    ViewModel.ToString();

                // The guard means a repeated run does not inflate the layout a second time.
                if (Content == null)
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_members_filters, this);

                InitLayout();
            });
        }

        /// <summary>
        /// The Xamarin runtime uses this when wrapping an existing Java instance; no binding
        /// context is created here.
        /// </summary>
        protected MembersFiltersView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        /// <summary>
        /// MvvmCross resets this property to null when the bindings are cleared.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get { return AndroidBindingContext.DataContext; }
            // Example: if a view model arrives while the view is detached, it is cached and the
            // binding context stays empty. On attach it is assigned again through the first
            // branch, and that triggers the delayed inflation.
            set
            {
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    Content?.Invalidate();
                    Invalidate();
                }
                else
                {
                    _cachedDataContext = value;
                    // Emptying the live data context keeps bindings from updating while the view
                    // is out of a window.
                    if (AndroidBindingContext.DataContext != null)
                        AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get { return AndroidBindingContext; }
            // The binding context is fixed to the one created in the constructor.
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The bindings are cleared before the cached view model reference is released.
                this.ClearAllBindings();

                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;
            // Only fills an empty binding context, so a view model set while attached is not
            // replaced by an older cached one.
            if (_cachedDataContext != null && ViewModel == null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The current value must be cached before the next line clears it. Because
            // _isAttachedToWindow is still true, that clear goes straight to the binding context.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        /// <summary>
        /// Passing true opens the panel and false closes it; the animations are created fresh on
        /// each call.
        /// </summary>
        public void ToggleMenu(bool value)
        {
            // Until the delayed inflation has produced Content, the call does nothing and no event
            // is raised.
            if (Content == null)
            {
                return;
            }

            Animation inAnimation = CreateInFromRightAnimation();
            Animation outAnimation = CreateOutToRight();
            Animation entranceBackgroundAnimation = CreateEntranceBackgroundAnimation();
            Animation exitBackgroundAnimation = CreateExitBackgroundAnimation();

            View container = Content.FindViewById(Resource.Id.viewMembersFiltersContainer);
            View containerBackground = Content.FindViewById(Resource.Id.viewMembersFiltersContainerBackground);
            View containerContent = Content.FindViewById(Resource.Id.viewMembersFiltersContent);
            // Reapplying the theme colour on each toggle picks up any change made since the last
            // one.
            containerContent.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            if (value)
            {
                // The container must be visible before the slide-in and fade-in start, or they
                // would not be seen.
                container.Visibility = ViewStates.Visible;
                containerBackground.StartAnimation(entranceBackgroundAnimation);
                containerContent.StartAnimation(inAnimation);
            }
            else
            {
                containerBackground.StartAnimation(exitBackgroundAnimation);
                containerContent.StartAnimation(outAnimation);
                // The container is hidden only after the 150 ms slide-out ends, so the exit
                // animation stays visible.
                outAnimation.AnimationEnd += (sender, args) =>
                {
                    container.Visibility = ViewStates.Gone;
                };
            }

            VisibilityChanged?.Invoke(this, value);
        }

        private Animation CreateEntranceBackgroundAnimation()
        {
            // Moves alpha from 0 to 1 over 150 ms with an accelerating curve.
            AlphaAnimation slideInFromAlpha = new AlphaAnimation(0, 1);
            slideInFromAlpha.Interpolator = new AccelerateInterpolator();
            slideInFromAlpha.Duration = 150;

            return slideInFromAlpha;
        }

        private Animation CreateExitBackgroundAnimation()
        {
            AlphaAnimation slideInFromAlpha = new AlphaAnimation(1, 0);
            slideInFromAlpha.Interpolator = new AccelerateInterpolator();
            slideInFromAlpha.Duration = 150;

            return slideInFromAlpha;
        }

        private Animation CreateOutToRight()
        {
            // The offsets are fractions of the parent: x goes from 0 to 1.0, which on an 800 px
            // wide parent moves the panel 800 px to the right, just off the edge; y does not
            // change.
            TranslateAnimation outToRight = new TranslateAnimation(Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 1.0f, Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f);
            outToRight.Duration = 150;
            outToRight.Interpolator = new DecelerateInterpolator();
            return outToRight;
        }

        private Animation CreateInFromRightAnimation()
        {
            // Starts a full parent width to the right (x = 1) and slides to x = 0 in 150 ms,
            // accelerating where the exit decelerates.
            TranslateAnimation slideInFromRight = new TranslateAnimation(Dimension.RelativeToParent, 1, Dimension.RelativeToParent, 0, Dimension.RelativeToParent, 0, Dimension.RelativeToParent, 0);
            slideInFromRight.Duration = 150;
            slideInFromRight.Interpolator = new AccelerateInterpolator();

            return slideInFromRight;
        }

        private void InitLayout()
        {
            // The recycler view is the viewMembersFiltersContent view that ToggleMenu animates.
            var filtersRecyclerView = Content.FindViewById<MvxRecyclerView>(Resource.Id.viewMembersFiltersContent);
            // The adapter works with this view's own binding context.
            filtersRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            // Only the member filter section layout gets an entry, keyed by its layout resource
            // id; adding that key twice would throw.
            Dictionary<int, StaticBindingSet> staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            AddStaticCommandBindingSet(staticBindingSetDictionary);

            return staticBindingSetDictionary;
        }

        private void AddStaticCommandBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet textViewSectionTitleBindingSet = new StaticBindingSet();
            // Applies ThemeHelper.FormatFilterSectionTitle to the section title TextView of that
            // template.
            textViewSectionTitleBindingSet.Bind<TextView>(Resource.Id.templateMemberFilterSectionTitleTextView).Do((textView) =>
            {
                ThemeHelper.FormatFilterSectionTitle(textView);
            });

            staticBindingSetDictionary.Add(Resource.Layout.template_member_filter_section, textViewSectionTitleBindingSet);
        }
    }
}

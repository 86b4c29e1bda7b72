/*
 * Shows the member sorting options as a panel that slides in from the right over a fading
 * background, using a binding context the view owns. The constructor waits to inflate
 * view_members_sorting_criterias until that context first gets a data context; unlike the filter
 * panels, no list adapter is set up here. The ViewModel setter and the attach and detach callbacks
 * share _cachedDataContext and _isAttachedToWindow, so the data context is live only while the
 * view is attached. ToggleMenu has no effect before Content exists.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Members
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.members.MembersSortingCriteriasView")]
    public class MembersSortingCriteriasView : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the view model while the view is detached; OnAttachedToWindow puts it back.
        /// </summary>
        private object _cachedDataContext;
        /// <summary>
        /// Controls whether ViewModel assignments go to the binding context or only into the cache.
        /// </summary>
        private bool _isAttachedToWindow;
        /// <summary>
        /// Raised by ToggleMenu with the requested state, at the start of the animation.
        /// </summary>
        public event EventHandler<bool> VisibilityChanged;

        public MembersSortingCriteriasView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The binding context needs the inflater holder to inflate bound layouts.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a MembersFiltersView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(
                context,
                (IMvxLayoutInflaterHolder)context);

            // DelayBind holds this action until the binding context first receives a data context.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                    ViewModel.ToString();

                // Inflates only if no layout has been inflated yet.
                if (Content == null)
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_members_sorting_criterias, this);
            });
        }

        /// <summary>
        /// Constructor used by the Xamarin runtime for an existing Java instance; it builds no
        /// binding context.
        /// </summary>
        protected MembersSortingCriteriasView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get { return AndroidBindingContext.DataContext; }
            set
            {
                // Example: a view model set before the view is added to a window is cached, and
                // OnAttachedToWindow assigns it here again so that the delayed inflation runs.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    Content?.Invalidate();
                    Invalidate();
                }
                else
                {
                    _cachedDataContext = value;
                    // The live data context is cleared so nothing stays bound while the view is
                    // detached.
                    if (AndroidBindingContext.DataContext != null)
                        AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get { return AndroidBindingContext; }
            // The binding context cannot be replaced from outside.
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The bindings are removed first, then the cached reference is dropped.
                this.ClearAllBindings();

                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;
            // Restores the cache only into an empty binding context.
            if (_cachedDataContext != null && ViewModel == null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The value is cached before the clear on the next line; the flag is still true, so
            // that clear hits the binding context directly.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        /// <summary>
        /// Opens the panel when value is true and closes it when false, building new animations on
        /// every call.
        /// </summary>
        public void ToggleMenu(bool value)
        {
            // Nothing happens until the layout has been inflated.
            if (Content == null)
            {
                return;
            }

            Animation inAnimation = CreateInFromRightAnimation();
            Animation outAnimation = CreateOutToRight();
            Animation entranceBackgroundAnimation = CreateEntranceBackgroundAnimation();
            Animation exitBackgroundAnimation = CreateExitBackgroundAnimation();

            View container = Content.FindViewById(Resource.Id.viewMembersSortingContainer);
            View containerBackground = Content.FindViewById(Resource.Id.viewMembersSortingContainerBackground);
            View containerContent = Content.FindViewById(Resource.Id.viewMembersSortingContent);
            // The current theme colour is applied on each toggle.
            containerContent.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            if (value)
            {
                // The container is shown before the entering animations start.
                container.Visibility = ViewStates.Visible;
                containerBackground.StartAnimation(entranceBackgroundAnimation);
                containerContent.StartAnimation(inAnimation);
            }
            else
            {
                containerBackground.StartAnimation(exitBackgroundAnimation);
                containerContent.StartAnimation(outAnimation);
                // The container is hidden only after the 150 ms slide-out has finished.
                outAnimation.AnimationEnd += (sender, args) =>
                {
                    container.Visibility = ViewStates.Gone;
                };
            }

            VisibilityChanged?.Invoke(this, value);
        }

        private Animation CreateEntranceBackgroundAnimation()
        {
            // Fades the background from alpha 0 to 1 over 150 ms.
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
            // X goes from 0 to 1.0 parent widths, which moves the panel fully past the right edge,
            // over 150 ms with a decelerating curve.
            TranslateAnimation outToRight = new TranslateAnimation(Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 1.0f, Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f);
            outToRight.Duration = 150;
            outToRight.Interpolator = new DecelerateInterpolator();
            return outToRight;
        }

        private Animation CreateInFromRightAnimation()
        {
            // Starts one parent width to the right and ends at the laid-out position over 150 ms,
            // accelerating.
            TranslateAnimation slideInFromRight = new TranslateAnimation(Dimension.RelativeToParent, 1, Dimension.RelativeToParent, 0, Dimension.RelativeToParent, 0, Dimension.RelativeToParent, 0);
            slideInFromRight.Duration = 150;
            slideInFromRight.Interpolator = new AccelerateInterpolator();

            return slideInFromRight;
        }
    }
}

/*
 * Moves the attached view down by its own height once a vertical nested scroll starts moving. It
 * moves the view back 1000 ms after the scroll stops. CoordinatorLayout drives the steps in order:
 * OnStartNestedScroll accepts the scroll and drops any pending return, OnNestedScroll starts the
 * move-out once per gesture, and OnStopNestedScroll posts the delayed return and resets
 * _isScrolling.
 */
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using AndroidX.CoordinatorLayout.Widget;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Behaviors
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.helpers.behaviors.AdminDetailActionBehavior")]
    public class AdminDetailActionBehavior : CoordinatorLayout.Behavior
    {
        /// <summary>
        /// Created on the first OnStopNestedScroll, so it stays null until one scroll has ended.
        /// </summary>
        private Handler _handler;
        /// <summary>
        /// Set by the first OnNestedScroll of a gesture, so the move-out animation starts once and
        /// not on every scroll step.
        /// </summary>
        private bool _isScrolling;

        public AdminDetailActionBehavior(Context context, IAttributeSet attrs)
        {
        }

        public override void OnStopNestedScroll(CoordinatorLayout coordinatorLayout, Object child, Android.Views.View target, int type)
        {
            var view = (Android.Views.View)child;

            base.OnStopNestedScroll(coordinatorLayout, child, target, type);

            if (_handler == null) _handler = new Handler();

            _handler.PostDelayed(
                () => view.Animate().TranslationY(0).SetInterpolator(new LinearInterpolator()).Start()
                , 1000);

            _isScrolling = false;
        }

        public override bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Object child, Android.Views.View directTargetChild, Android.Views.View target, int axes, int type)
        {
            // Runnables posted with PostDelayed carry message code 0, so this cancels a return
            // still waiting from an earlier stop.
            _handler?.RemoveMessages(0);

            // Only a purely vertical scroll is accepted; any other axes value returns false.
            return axes == (int)ScrollAxis.Vertical;
        }

        public override void OnNestedScroll(CoordinatorLayout coordinatorLayout, Object child, Android.Views.View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type)
        {
            var view = (Android.Views.View)child;

            base.OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, type);

            if (_isScrolling == false)
            {
                _isScrolling = true;

                view.Animate().TranslationY(view.Height).SetInterpolator(new LinearInterpolator()).Start();
            }
        }
    }
}

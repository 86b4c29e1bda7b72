/*
 * Moves a FloatingActionButton right by its own width while a vertical nested scroll moves, and
 * moves it back 1000 ms after the scroll stops. OnStartNestedScroll accepts the scroll and cancels
 * any pending return. OnNestedScroll starts the move-out only once per gesture, guarded by
 * _isScrolling. OnStopNestedScroll posts the delayed return and resets the flag.
 */
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.FloatingActionButton;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Behaviors
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.helpers.behaviors.ScrollAwareFabBehavior")]
    public class ScrollAwareFabBehavior : CoordinatorLayout.Behavior
    {
        private Handler _handler;
        private bool _isScrolling;

        public ScrollAwareFabBehavior(Context context, IAttributeSet attrs)
        {
        }

        public override void OnStopNestedScroll(CoordinatorLayout coordinatorLayout, Object child, Android.Views.View target, int type)
        {
            // The child has to be a FloatingActionButton, or this cast throws.
            var view = (FloatingActionButton)child;

            base.OnStopNestedScroll(coordinatorLayout, child, target, type);

            if (_handler == null) _handler = new Handler();

            // The handler is created on the first stop; later stops reuse it, so
            // OnStartNestedScroll can remove a return that is still queued.
            _handler.PostDelayed(
                () => view.Animate().TranslationX(0).SetInterpolator(new LinearInterpolator()).Start()
                , 1000);

            _isScrolling = false;
        }

        public override bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Object child, Android.Views.View directTargetChild, Android.Views.View target, int axes, int type)
        {
            _handler?.RemoveMessages(0);

            // Only a purely vertical scroll is accepted, so horizontal or combined scrolls never
            // move the button.
            return axes == (int)ScrollAxis.Vertical;
        }

        public override void OnNestedScroll(CoordinatorLayout coordinatorLayout, Object child, Android.Views.View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type)
        {
            var view = (FloatingActionButton)child;

            base.OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, type);

            if (_isScrolling == false)
            {
                // Set before animating, so later scroll steps in the same gesture skip the
                // animation.
                _isScrolling = true;

                view.Animate().TranslationX(view.Width).SetInterpolator(new LinearInterpolator()).Start();
            }
        }
    }
}

/*
 * Slides a bottom bar in or out depending on whether copy-action parameters are present. Null
 * hides the bar with a 200 ms downward slide that ends in Gone, and a value shows it with a 200 ms
 * upward slide. The running hide animation is kept in a field, so a show request that arrives
 * during the hide can cancel it and start cleanly.
 */
using Android.Views;
using Android.Views.Animations;
using Java.Lang;
using Object = Java.Lang.Object;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    public class ChatBottomBarVisibilityViewTargetBinding : MvxAndroidTargetBinding<View, CopyActionParameters>
    {
        /// <summary>
        /// The hide animation in flight, or null once a show request has taken over.
        /// </summary>
        private TranslateAnimation _hideAnimation;

        public ChatBottomBarVisibilityViewTargetBinding(View target) : base(target)
        {
        }

        protected override void SetValueImpl(View target, CopyActionParameters value)
        {
            if (value == null)
            {
                if (target.Visibility == ViewStates.Visible)
                {
                    // Moves the view down by its own height, so a 120 px bar slides 120 px, fully
                    // off its place.
                    var translateAnimation = new TranslateAnimation(0f, 0f, 0f, target.Height);
                    _hideAnimation = translateAnimation;
                    translateAnimation.Duration = 200;
                    translateAnimation.SetAnimationListener(new ChatBottomBarAnimationListener(target));
                    target.StartAnimation(translateAnimation);
                }
            }
            else
            {
                // The listener is detached before ClearAnimation so its OnAnimationEnd cannot set
                // Gone after the bar is shown again. Setting Gone here lets the check below run
                // the show animation.
                if (_hideAnimation != null && target.Animation == _hideAnimation)
                {
                    _hideAnimation.SetAnimationListener(null);
                    target.ClearAnimation();
                    target.Visibility = ViewStates.Gone;
                }
                _hideAnimation = null;
                if (target.Visibility == ViewStates.Gone)
                {
                    target.Visibility = ViewStates.Visible;
                    var translateAnimation = new TranslateAnimation(0f, 0f, target.Height, 0f);
                    translateAnimation.Duration = 200;
                    target.StartAnimation(translateAnimation);
                }
            }
        }

        /// <summary>
        /// Sets the view to Gone when the hide slide ends, because a TranslateAnimation moves only
        /// what is drawn and leaves the view's visibility and layout as they were.
        /// </summary>
        private class ChatBottomBarAnimationListener : Object, Animation.IAnimationListener
        {
            private View _view;

            public ChatBottomBarAnimationListener(View view)
            {
                _view = view;
            }

            public void OnAnimationEnd(Animation animation)
            {
                _view.Visibility = ViewStates.Gone;
            }

            public void OnAnimationRepeat(Animation animation)
            {
            }

            public void OnAnimationStart(Animation animation)
            {
            }
        }
    }
}

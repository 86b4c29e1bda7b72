/*
 * Slides a bottom bar in or out depending on whether a comment is bound. A null value slides a
 * visible bar down by its own height over 200 ms, and the listener sets it to Gone when that slide
 * ends. A non-null value first cancels any unfinished slide, then shows a Gone bar and slides it
 * back up.
 */
using Android.Views;
using Android.Views.Animations;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class CommentsBottomBarVisibilityViewTargetBinding : MvxAndroidTargetBinding<View, CommentViewModel>
    {
        /// <summary>
        /// Deriving from Java.Lang.Object lets Android call this listener from the Java side; it
        /// keeps the view so the end callback can hide it.
        /// </summary>
        private class CommentsBottomBarAnimationListener : Java.Lang.Object, Android.Views.Animations.Animation.IAnimationListener
        {
            View _view;

            public CommentsBottomBarAnimationListener(View view)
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

        public CommentsBottomBarVisibilityViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, CommentViewModel value)
        {
            if (value == null)
            {
                if (target.Visibility == ViewStates.Visible)
                {
                    // The Y offset goes from 0 to target.Height, so a 120 px bar ends 120 px
                    // lower. It stays Visible until OnAnimationEnd fires.
                    var hideAnimation = new TranslateAnimation(0, 0, 0, target.Height);
                    hideAnimation.Duration = 200;
                    hideAnimation.SetAnimationListener(new CommentsBottomBarAnimationListener(target));
                    target.StartAnimation(hideAnimation);
                }
            }
            else
            {
                if (target.Animation != null && !target.Animation.HasEnded)
                {
                    // The listener is detached before clearing because clearing a running
                    // animation still fires its end callback, which would set the bar to Gone just
                    // as it is being shown.
                    target.Animation.SetAnimationListener(null);
                    target.ClearAnimation();
                }
                if (target.Visibility == ViewStates.Gone)
                {
                    target.Visibility = ViewStates.Visible;
                    // This runs in reverse of the hide slide: it starts one bar height below and
                    // ends at offset 0.
                    var showAnimation = new TranslateAnimation(0, 0, target.Height, 0);
                    showAnimation.Duration = 200;
                    target.StartAnimation(showAnimation);
                }
            }
        }
    }
}

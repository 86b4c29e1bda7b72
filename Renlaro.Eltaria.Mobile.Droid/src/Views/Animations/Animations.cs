/*
 * Extension helpers that animate Android views, together with the listener classes those
 * animations report to. Legacy view Animations drive the timer, blink and Fade methods, while the
 * Alpha fades and the view-holder slide use the view's property animator; each fade's listener
 * fixes the final Visibility. Collapse and Expand run a ValueAnimator whose values
 * HeightAnimatorUpdateListener writes into the view's layout height, and CollapseAnimatorListener
 * may hide the view at the end. Several listeners first check the view's Handle so they do nothing
 * once the Java peer has been released.
 */
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using System;
using Android.Runtime;
using Java.Lang;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Animations
{
    internal static class Animations
    {
        /// <summary>
        /// Sets Timer
        /// </summary>
        public static void SetTimer(this View view, Context context, int duration, Action onStart = null, Action onRepeat = null, Action onEnd = null)
        {
            // The loaded resource's duration is overridden by the argument, and the three optional
            // callbacks are handed to AnimationListener.
            var anim = AnimationUtils.LoadAnimation(context, Resource.Animation.set_interval);
            anim.Duration = duration;
            anim.SetAnimationListener(new AnimationListener(onStart, onRepeat, onEnd));
            view.StartAnimation(anim);
        }

        /// <summary>
        /// Animate Blink on View
        /// </summary>
        public static void AnimateBlinkView(this View view, bool shouldBlink)
        {
            if (shouldBlink)
            {
                // Alpha runs from full to 30% opacity; with reverse repeat one dim-and-restore
                // cycle takes 2000 ms and never ends by itself, so calling with false is the way
                // to stop it.
                Animation anim = new AlphaAnimation(1.0f, 0.3f);
                anim.Duration = 1000;
                anim.Interpolator = new LinearInterpolator();
                anim.RepeatCount = Animation.Infinite;
                anim.RepeatMode = RepeatMode.Reverse;
                view.StartAnimation(anim);
            }
            else
            {
                // The running animation is cleared and Alpha reset to 1 so the view ends fully
                // opaque.
                view.ClearAnimation();
                view.Alpha = 1f;
            }
        }

        /// <summary>
        /// Sets alpha fade in from zero to one
        /// </summary>
        /// <param name="duration">in MS</param>
        public static void AlphaFadeIn(this View view, int duration)
        {
            // Alpha is zeroed before the view is made visible so it never flashes at full opacity
            // before the fade begins.
            view.Alpha = 0.0f;
            view.Visibility = ViewStates.Visible;

            // Animate() returns the view's shared property animator, so SetListener(null) drops a
            // FadeAnimatorListener left by AlphaFadeOut that would otherwise set the view Gone
            // when this fade finishes.
            view.Animate()
                .Alpha(1.0f)
                .SetDuration(duration)
                .SetListener(null)
                .SetInterpolator(new AccelerateInterpolator())
                .Start();
        }

        /// <summary>
        /// Sets alpha fade out from one to zero
        /// </summary>
        /// <param name="duration">in MS</param>
        public static void AlphaFadeOut(this View view, int duration)
        {
            // At the end the listener sets the view Gone while Alpha stays 0, so showing it again
            // needs AlphaFadeIn or a manual Alpha reset.
            view.Animate()
                .Alpha(0.0f)
                .SetDuration(duration)
                .SetListener(new FadeAnimatorListener(view, false))
                .SetInterpolator(new AccelerateInterpolator())
                .Start();
        }

        /// <summary>
        /// Sets view Fade in
        /// </summary>
        public static void FadeIn(this View view, int duration)
        {
            var anim = AnimationUtils.LoadAnimation(view.Context, Android.Resource.Animation.FadeIn);
            anim.Duration = duration;
            // Visibility is set before starting so the fade is drawn; the listener sets Visible
            // again at the end.
            view.Visibility = ViewStates.Visible;
            anim.SetAnimationListener(new FadeAnimationListener(view, true));
            view.StartAnimation(anim);
        }

        /// <summary>
        /// Sets view delayed fade in 
        /// </summary>
        public static void DelayedFadeIn(this View view, int duration, int delay )
        {
            var anim = AnimationUtils.LoadAnimation(view.Context, Android.Resource.Animation.FadeIn);
            // StartOffset postpones the fade, which then ends after delay plus duration, e.g. 300
            // and 200 finish at 500 ms; unlike FadeIn, Visible is only set by the listener at the
            // end.
            anim.StartOffset = delay;
            anim.Duration = duration;
            anim.SetAnimationListener(new FadeAnimationListener(view, true));
            view.StartAnimation(anim);
        }
        /// <summary>
        /// Sets view Fade out
        /// </summary>
        public static void FadeOut(this View view, int duration)
        {
            var anim = AnimationUtils.LoadAnimation(view.Context, Android.Resource.Animation.FadeOut);
            anim.Duration = duration;
            // When the fade ends the listener sets the view Gone, so it no longer takes space in
            // layout.
            anim.SetAnimationListener(new FadeAnimationListener(view, false));
            view.StartAnimation(anim);
        }

        /// <summary>
        /// Sets collapse animation
        /// </summary>
        public static void Collapse(this View view, int duration, bool shouldWrapContent = false)
        {
            // Both branches start from the current laid-out height and leave a fixed pixel height
            // in the layout parameters.
            var initialHeight = view.Height;

            // With shouldWrapContent the view is measured without constraints and shrinks to that
            // natural height while staying visible, e.g. 400 px tall with a natural 250 px
            // animates 400 to 250; otherwise it shrinks to 0 and ends Gone.
            if (shouldWrapContent)
            {
                var widthSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                var heightSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                view.Measure(widthSpec, heightSpec);

                // Collapse Value Animator wrap content
                var animator = GetCollapseValueAnimator(view, initialHeight, view.MeasuredHeight, true);
                animator.SetDuration(duration);
                animator.Start();
            }
            else
            {
                // Collapse Value Animator
                var animator = GetCollapseValueAnimator(view, initialHeight, 0);
                animator.SetDuration(duration);
                animator.Start();
            }
        }

        private static ValueAnimator GetCollapseValueAnimator(View view, int start, int end, bool shouldWrapContent = false)
        {
            // Each integer the animator produces becomes the view's layout height; the collapse
            // listener decides visibility at the end.
            ValueAnimator animator = ValueAnimator.OfInt(start, end);
            animator.AddUpdateListener(new HeightAnimatorUpdateListener(view));
            animator.AddListener(new CollapseAnimatorListener(view, shouldWrapContent));
            return animator;
        }


        /// <summary>
        /// Sets expand animation
        /// </summary>
        public static void Expand(this View view, int duration)
        {
            // The view is made visible first and then measured without constraints to get the
            // height to grow to.
            view.Visibility = ViewStates.Visible;
            var widthSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            var heightSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            view.Measure(widthSpec, heightSpec);

            // A measured height of 0 skips the animation, leaving the view visible at whatever
            // layout height it already had.
            if(view.MeasuredHeight!= 0)
            {
                // Expand Value Animator
                var animator = GetExpandValueAnimator(view, 0, view.MeasuredHeight);
                animator.SetDuration(duration);
                animator.Start();
            }
        }

        private static ValueAnimator GetExpandValueAnimator(View view, int start, int end)
        {
            // No end listener is attached because the view was already made visible before the
            // expansion started.
            ValueAnimator animator = ValueAnimator.OfInt(start, end);
            animator.AddUpdateListener(new HeightAnimatorUpdateListener(view));
            return animator;
        }

        /// <summary>
        /// Sets view holder translate Y animation
        /// </summary>
        public static void ViewHolderTranslateY(this View view, View itemView, int value, int duration)
        {
            // Start() is not called; the view's property animator starts on its own at the next
            // frame. The listener shows the view and clicks itemView at start, then hides and
            // detaches the view at the end.
            view.Animate().Alpha(1.0f).TranslationY(value).SetDuration(duration).SetListener(new ViewHolderAnimatorListener(view, itemView));
        }

        /// <summary>
        /// Sets view translate X animation to the end
        /// </summary>
        public static void SwipeViewToEnd(this View view, Action onEnd = null)
        {
            // Moves the view right by its own width over 250 ms; AnimatorListener is built with
            // its default shouldReverse, so after onEnd the animator is replayed with zero
            // duration and reversed interpolation.
            ObjectAnimator oa = ObjectAnimator.OfFloat(view, "translationX", view.Width);
            oa.SetDuration(250);
            oa.AddListener(new AnimatorListener(null, null, onEnd));
            oa.Start();
        }

        /// <summary>
        /// Sets view translate X animation to the start
        /// </summary>
        public static void SwipeViewToStart(this View view, Action onEnd = null)
        {
            // Mirrors SwipeViewToEnd, moving by the view's width toward negative X.
            ObjectAnimator oa = ObjectAnimator.OfFloat(view, "translationX", -view.Width);
            oa.SetDuration(250);
            oa.AddListener(new AnimatorListener(null, null, onEnd));
            oa.Start();
        }
    }

    /// <summary>
    /// Forwards animator events to optional callbacks; cancellation also runs onEnd.
    /// </summary>
    internal class AnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        Action _onStart;
        Action _onRepeat;
        Action _onEnd;
        bool _shouldReverse;

        public AnimatorListener(Action onStart = null, Action onRepeat = null, Action onEnd = null, bool shouldReverse = true)
        {
            _onStart = onStart;
            _onRepeat = onRepeat;
            _onEnd = onEnd;
            _shouldReverse = shouldReverse;
        }

        public void OnAnimationCancel(Animator animation)
        {
            _onEnd?.Invoke();
        }

        public void OnAnimationEnd(Animator animation)
        {
            _onEnd?.Invoke();

            // The listener removes itself before restarting so the replay cannot reach this method
            // again and loop. With zero duration the animator jumps to fraction 1, which
            // ReverseInterpolator maps to 0, the animator's start value.
            if (_shouldReverse)
            {
                animation.RemoveListener(this);
                animation.SetDuration(0);
                animation.SetInterpolator(new ReverseInterpolator());
                animation.Start();
            }
        }

        public void OnAnimationRepeat(Animator animation)
        {
            _onRepeat?.Invoke();
        }

        public void OnAnimationStart(Animator animation)
        {
            _onStart?.Invoke();
        }
    }

    /// <summary>
    /// Only the collapse-to-zero case hides the view; a wrap-content collapse leaves it visible at
    /// its reduced height.
    /// </summary>
    internal class CollapseAnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        readonly bool _shouldWrapContent;
        readonly View _view;

        public CollapseAnimatorListener(View view, bool shouldWrapContent)
        {
            _view = view;
            _shouldWrapContent = shouldWrapContent;
        }

        public void OnAnimationCancel(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
            // A zero Handle means the Java view behind this wrapper has been released, so the
            // listener skips any work on it.
            if (_view == null || _view.Handle == IntPtr.Zero) return;

            if (!_shouldWrapContent)
            {
                _view.Visibility = ViewStates.Gone;
            }
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
        }
    }

    /// <summary>
    /// Handles legacy view Animations; FadeAnimatorListener does the same for Animator-based fades.
    /// At the end the view becomes Visible or Gone according to fadeIn.
    /// </summary>
    internal class FadeAnimationListener : Java.Lang.Object, Animation.IAnimationListener
    {
        readonly View _view;
        readonly bool _fadeIn;

        public FadeAnimationListener(View view, bool fadeIn)
        {
            _view = view;
            _fadeIn = fadeIn;
        }
        public void OnAnimationEnd(Animation animation)
        {
            if (_view == null || _view.Handle == IntPtr.Zero) return;

            _view.Visibility = _fadeIn ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        {
        }
    }

    internal class FadeAnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        readonly View _view;
        readonly bool _fadeIn;

        public FadeAnimatorListener(View view, bool fadeIn)
        {
            _view = view;
            _fadeIn = fadeIn;
        }
        public void OnAnimationCancel(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
            if (_view == null || _view.Handle == IntPtr.Zero) return;

            _view.Visibility = _fadeIn ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
        }
    }

    internal class HeightAnimatorUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
    {
        readonly View _view;

        public HeightAnimatorUpdateListener(View view)
        {
            _view = view;
        }
        public void OnAnimationUpdate(ValueAnimator animation)
        {
            if (_view == null || _view.Handle == IntPtr.Zero) return;

            var height = (int)animation.AnimatedValue;
            // A view without layout parameters is left untouched.
            var layoutParams = _view.LayoutParameters;

            if (layoutParams != null)
            {
                layoutParams.Height = height;
                // Reassigning LayoutParameters makes the view request a new layout, so each
                // animated height is applied on that frame.
                _view.LayoutParameters = layoutParams;
            }
        }
    }

    /// <summary>
    /// Mirrors linear progress, e.g. input 0.25 yields 0.75, so an animator using it runs from its
    /// end value back toward its start value.
    /// </summary>
    internal class ReverseInterpolator : LinearInterpolator
    {
        public override float GetInterpolation(float input)
        {
            return 1 - base.GetInterpolation(input);
        }
    }

    /// <summary>
    /// Keeps the animated view visible only while it runs and removes it from its parent
    /// afterwards.
    /// </summary>
    internal class ViewHolderAnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        readonly View _view;
        readonly View _itemView;

        public ViewHolderAnimatorListener(View view, View itemView)
        {
            _view = view;
            _itemView = itemView;
        }

        public void OnAnimationCancel(Animator animation)
        {
            // Cancellation cleans up the same way as a normal end, by hiding the view and
            // detaching it.
            _view.Visibility = ViewStates.Gone;

            if (_view.Parent is ViewGroup v)
            {
                v.RemoveView(_view);
            }
        }

        public void OnAnimationEnd(Animator animation)
        {
            if (_view == null || _view.Handle == IntPtr.Zero || _itemView == null || _itemView.Handle == IntPtr.Zero) return;

            _view.Visibility = ViewStates.Gone;

            if (_view.Parent is ViewGroup v)
            {
                v.RemoveView(_view);
            }
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
            if (_view == null || _view.Handle == IntPtr.Zero || _itemView == null || _itemView.Handle == IntPtr.Zero) return;

            _view.Visibility = ViewStates.Visible;
            // Starting the animation triggers itemView's click handling once.
            _itemView.CallOnClick();
        }
    }

}

/*
 * Extension methods that animate views: height expand and collapse driven by a ValueAnimator,
 * fades using the platform fade resources, and a repeating rotation with callbacks. The animators
 * write each frame into the view's layout height through HeightUpdateListener, and
 * end-of-animation listeners set the final visibility. Each listener first checks that the view's
 * Java peer handle is still live, so an animation that outlives a disposed view does nothing. Two
 * more helpers adjust elevation and scrollbar color, the latter by reflection into private
 * framework fields.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using AndroidX.Core.View;
using Eltaria.Mobile.Common.Services;
namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Makes the view visible, measures it with unspecified constraints to learn its natural
        /// height, then animates the layout height from 0 up to that value. A measured height of 0
        /// skips the animation and leaves the view visible at its current layout height; after a
        /// run, the layout height stays fixed at the measured pixel value rather than wrap-content.
        /// </summary>
        public static void Expand(this View view, int duration = 300)
        {
            view.Visibility = ViewStates.Visible;
            int matchParentMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            int wrapContentMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            view.Measure(matchParentMeasureSpec, wrapContentMeasureSpec);
            if (view.MeasuredHeight != 0)
            {
                ValueAnimator valueAnimator = GetExpandValueAnimator(view, 0, view.MeasuredHeight);
                valueAnimator.SetDuration(duration);
                valueAnimator.Start();
            }
        }

        static ValueAnimator GetExpandValueAnimator(View view, int start, int end)
        {
            ValueAnimator valueAnimator = ValueAnimator.OfInt(start, end);
            valueAnimator.AddUpdateListener(new HeightUpdateListener(view));
            return valueAnimator;
        }

        /// <summary>
        /// Animates from the current drawn height down to 0, after which the view is set to Gone.
        /// With shouldWrapContent it animates to the view's natural height instead and the view
        /// stays visible; for example, a 400-pixel view whose content measures 250 animates from
        /// 400 to 250.
        /// </summary>
        public static void Collapse(this View view, int duration = 300, bool shouldWrapContent = false)
        {
            int start = view.Height;

            if (shouldWrapContent)
            {
                int matchParentMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                int wrapContentMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                view.Measure(matchParentMeasureSpec, wrapContentMeasureSpec);

                ValueAnimator valueAnimator = GetCollapseValueAnimator(view, start, view.MeasuredHeight, true);
                valueAnimator.SetDuration(duration);
                valueAnimator.Start();
            }
            else
            {
                ValueAnimator valueAnimator = GetCollapseValueAnimator(view, start, 0);
                valueAnimator.SetDuration(duration);
                valueAnimator.Start();
            }
        }

        static ValueAnimator GetCollapseValueAnimator(View view, int start, int end, bool shouldWrapContent = false)
        {
            ValueAnimator valueAnimator = ValueAnimator.OfInt(start, end);
            valueAnimator.AddUpdateListener(new HeightUpdateListener(view));
            valueAnimator.AddListener(new CollapseAnimatorListener(view, shouldWrapContent));
            return valueAnimator;
        }

        /// <summary>
        /// Applies each animated value as the layout height; reassigning LayoutParameters makes the
        /// view request a new layout, which a bare field change would not. A view with no layout
        /// parameters is left as it is.
        /// </summary>
        class HeightUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
        {
            readonly View _view;

            public HeightUpdateListener(View view)
            {
                _view = view;
            }

            public void OnAnimationUpdate(ValueAnimator animation)
            {
                // A zero handle means the managed wrapper's Java object is gone, so touching it
                // would fail.
                if (_view is null || _view.Handle == IntPtr.Zero)
                    return;
                
                int animatedValue = (int) animation.AnimatedValue;
                var layoutParams = _view.LayoutParameters;

                if (layoutParams != null)
                {
                    layoutParams.Height = animatedValue;
                    _view.LayoutParameters = layoutParams;
                }
            }
        }

		/// <summary>
		/// Hides the view only at the end of a full collapse; a cancelled animation leaves it
		/// visible at whatever height it reached.
		/// </summary>
		class CollapseAnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
        {
			readonly bool _shouldWrapContent;
			readonly View _view;

			public CollapseAnimatorListener(View view, bool shouldWrapContent)
			{
				_view = view;
				_shouldWrapContent = shouldWrapContent;
			}
            
			public void OnAnimationCancel(Animator animation) { }

			public void OnAnimationEnd(Animator animation)
			{
                if (_view is null || _view.Handle == IntPtr.Zero)
                    return;
                
                if (!_shouldWrapContent)
					_view.Visibility = ViewStates.Gone;
			}

			public void OnAnimationRepeat(Animator animation) { }

			public void OnAnimationStart(Animator animation) { }
		}

        /// <summary>
        /// Visibility is set before starting so the fade is drawn from the first frame.
        /// </summary>
        public static void FadeIn(this View view, int duration = 300)
        {
            var animation = AnimationUtils.LoadAnimation(view.Context, Android.Resource.Animation.FadeIn);
            animation.Duration = duration;
            view.Visibility = ViewStates.Visible;
            animation.SetAnimationListener(new FadeAnimationListener(view, true));
            view.StartAnimation(animation);
        }

        /// <summary>
        /// At the end, a fade-in leaves the view Visible and a fade-out leaves it Invisible, which
        /// keeps its layout space, unlike Gone.
        /// </summary>
        class FadeAnimationListener : Java.Lang.Object, Android.Views.Animations.Animation.IAnimationListener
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
                if (_view is null || _view.Handle == IntPtr.Zero)
                    return;
                
                if (_fadeIn)
					_view.Visibility = ViewStates.Visible;
				else
					_view.Visibility = ViewStates.Invisible;
            }
            public void OnAnimationRepeat(Animation animation) { }
            public void OnAnimationStart(Animation animation) { }
		}

        /// <summary>
        /// Unlike FadeIn, visibility is not changed up front; the listener sets Visible only when
        /// the animation ends, after delay plus duration milliseconds.
        /// </summary>
        public static void DelayedFadeIn(this View view, int duration, int delay)
        {
            var animation = AnimationUtils.LoadAnimation(view.Context, Android.Resource.Animation.FadeIn);
            animation.StartOffset = delay;
            animation.Duration = duration;
            animation.SetAnimationListener(new FadeAnimationListener(view, true));
            view.StartAnimation(animation);
        }

        public static void FadeOut(this View view, int duration = 300)
        {
            var animation = AnimationUtils.LoadAnimation(view.Context, Android.Resource.Animation.FadeOut);
            animation.Duration = duration;
            animation.SetAnimationListener(new FadeAnimationListener(view, false));
            view.StartAnimation(animation);
        }

        /// <summary>
        /// Starts the infinite_rotation animation with the given duration and forwards its start,
        /// repeat and end events to the optional actions; absent actions are skipped.
        /// </summary>
        public static void SetTimer(this View view, Context context, int duration, Action onStart = null, Action onRepeat = null, Action onEnd = null)
        {
            var animation = AnimationUtils.LoadAnimation(context, Droid.Resource.Animation.infinite_rotation);
            animation.Duration = duration;
            animation.SetAnimationListener(new AnimationCallback(onStart, onRepeat, onEnd));
            view.StartAnimation(animation);
        }

        class AnimationCallback : Java.Lang.Object, Android.Views.Animations.Animation.IAnimationListener
        {
            Action _onStart;
            Action _onRepeat;
            Action _onEnd;

            public AnimationCallback(Action onStart, Action onRepeat, Action onEnd)
            {
                _onStart = onStart;
                _onRepeat = onRepeat;
                _onEnd = onEnd;
            }
            public void OnAnimationEnd(Animation animation) => _onEnd?.Invoke();
            public void OnAnimationRepeat(Animation animation) => _onRepeat?.Invoke();
            public void OnAnimationStart(Animation animation) => _onStart?.Invoke();
        }
        /// <summary>
        /// From API 21 the elevation is set through ViewCompat; below that, a non-zero value only
        /// brings the view in front of its siblings and redraws the parent, and zero does nothing.
        /// </summary>
        public static void SetTranslationZ(this View view, float translationZ)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                ViewCompat.SetTranslationZ(view, translationZ);
            }
            else if (translationZ != 0)
            {
                view.BringToFront();
                
                if (view.Parent != null)
                    ((View)view.Parent).Invalidate();
            }
        }

        /// <summary>
        /// Reaches View's private scroll cache and its scrollbar by reflection and installs a solid
        /// rectangle of the given color as the vertical thumb; any failure along the chain is
        /// logged and the scrollbar is left unchanged.
        /// </summary>
        public static void ChangeScrollbarColor(this View view, Color color, Context context)
        {
            try
            {
                var scrollBarField = Java.Lang.Class.FromType(typeof(Android.Views.View)).GetDeclaredField("mScrollCache");
                scrollBarField.Accessible = true;
                var scrollBar = scrollBarField.Get(view);
                var noClass = scrollBar.Class;
                var fieldScrollBar = noClass.GetDeclaredField("scrollBar");
                fieldScrollBar.Accessible = true;
                var objClass = fieldScrollBar.Get(scrollBar);
                var method = objClass.Class.GetDeclaredMethod("setVerticalThumbDrawable", Java.Lang.Class.FromType(typeof(Android.Graphics.Drawables.Drawable)));
                method.Accessible = true;

                var drawables = new Drawable[1];
                var drawable = new ShapeDrawable(new RectShape());
                drawable.Paint.Color = color;
                // Density is truncated before scaling: at 2.625 the width is 3 times 2, which
                // gives 6 pixels.
                drawable.SetIntrinsicWidth(3 * (int)context.Resources.DisplayMetrics.Density);
                drawables[0] = drawable;
                method.Invoke(objClass, drawables);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}

/*
 * Lets the user swipe a live-comments overlay sideways to hide it and swipe it back to show it
 * again, fading the content, comment layout, watcher count and shadow together as it moves. The
 * layout hands every touch to a ViewDragHelper built in OnFinishInflate. The helper's nested
 * callback always drags the SwipeableContent child horizontally and decides on release whether to
 * dismiss, restore or snap back. It then hands the settle animation to SettleRunnable, which
 * re-posts itself each frame. A shared dismissed flag switches the callback between the two
 * directions across gestures.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.View;
using AndroidX.CustomView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Serilog;
using Math = System.Math;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout
{
    /// <summary>
    /// The Java name lets layout XML inflate this class by that fully qualified tag.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.layout.LiveCommentsFadingDragLayout")]
    public class LiveCommentsFadingDragLayout : ConstraintLayout
    {
        /// <summary>
        /// These values match ViewDragHelper's own idle, dragging and settling states (0, 1, 2).
        /// </summary>
        public const int StateDragging = 1;
        public const int StateIdle = 0;
        public const int StateSettling = 2;

        public const int SwipeDirectionAny = 2;

        public const int SwipeDirectionEndToStart = 1;
        public const int SwipeDirectionStartToEnd = 0;
        /// <summary>
        /// Fraction of the content's width a release without velocity must cover to dismiss or
        /// restore. The fade also ends at this fraction, so the content is fully transparent
        /// exactly where a slow release dismisses it.
        /// </summary>
        private const float DefaultDragDismissThreshold = 0.8f;
        /// <summary>
        /// The fade starts at zero distance, as soon as the content leaves its captured position.
        /// OnViewPositionChanged also uses this 0 as the minimum alpha.
        /// </summary>
        private const float DefaultAlphaStartDistance = 0f;
        private const float DefaultAlphaEndDistance = DefaultDragDismissThreshold;

        private static readonly int _dragState = StateIdle;
        /// <summary>
        /// One wrapper is shared by reference with the callback and each SettleRunnable, so the
        /// dismissed state the callback sets persists across gestures. It starts false, meaning the
        /// content is shown.
        /// </summary>
        private readonly ValueWrapper<bool> _isDismissed = new ValueWrapper<bool>(false);
        private View CommentLayout;
        private ViewDragHelper DragHelper;
        private View ShadowGradient;
        private View SwipeableContent;
        private View WatchersCountLayout;

        protected LiveCommentsFadingDragLayout(System.IntPtr javaReference,
            JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public LiveCommentsFadingDragLayout(Context context) : base(context)
        {
        }

        public LiveCommentsFadingDragLayout(Context context, IAttributeSet attrs) : base(
            context, attrs)
        {
        }

        public LiveCommentsFadingDragLayout(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(
                context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// The four children must exist in the inflated XML, because the callback reads their Id,
        /// Left and Width without null checks. DragHelper stays null until this runs, and both
        /// touch handlers depend on it.
        /// </summary>
        protected override void OnFinishInflate()
        {
            SwipeableContent = FindViewById(Resource.Id.SwipeableContent);
            CommentLayout = FindViewById(Resource.Id.commentLayout);
            WatchersCountLayout = FindViewById(Resource.Id.watchersCountLayout);
            ShadowGradient = FindViewById(Resource.Id.shadowGradient);

            var viewDragHelperCallback = new LiveCommentsDragHelperCallback(
                DefaultDragDismissThreshold, DefaultAlphaStartDistance, DefaultAlphaEndDistance,
                _isDismissed, SwipeableContent, CommentLayout, WatchersCountLayout, ShadowGradient);

            // Sensitivity 0.3 scales ViewDragHelper's touch slop by 1/0.3, so a move must travel
            // about 3.3 times the usual slop before it counts as a drag.
            DragHelper = ViewDragHelper.Create(this, 0.3f, viewDragHelperCallback);

            // ViewDragHelper reads the value 2 as an edge mask, where it is EDGE_RIGHT; a touch
            // starting at that edge triggers OnEdgeDragStarted.
            DragHelper.SetEdgeTrackingEnabled(SwipeDirectionAny);

            // This must follow Create, because the helper needs the callback first. The callback
            // uses this reference in TryCaptureView, OnEdgeDragStarted and OnViewReleased.
            viewDragHelperCallback.SetViewDragHelper(DragHelper);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // The layout intercepts only once the helper detects a drag beyond the slop, so taps
            // and small moves still reach the children.
            return DragHelper.ShouldInterceptTouchEvent(ev);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            DragHelper.ProcessTouchEvent(e);
            // Returning true keeps this layout receiving the rest of the gesture after
            // ACTION_DOWN, which the helper needs to track the drag.
            return true;
        }

        private bool IsMoving()
        {
            return _dragState == StateDragging || _dragState == StateSettling;
        }

        /// <summary>
        /// Argument order is (min, value, max); if min is above max, the result is max.
        /// </summary>
        private static float Clamp(float min, float value, float max)
        {
            return Math.Min(Math.Max(min, value), max);
        }

        private static int Clamp(int min, int value, int max)
        {
            return Math.Min(Math.Max(min, value), max);
        }

        /// <summary>
        /// Gives the position of value between start and end as an unclamped ratio. Example: start
        /// 0, end 800, value 200 gives 0.25. It also works when end is below start: (600 - 1000) /
        /// (200 - 1000) = 0.5.
        /// </summary>
        private static float Fraction(float startValue, float endValue, float value)
        {
            return (value - startValue) / (endValue - startValue);
        }

        /// <summary>
        /// Turns ViewDragHelper events into the dismiss and restore behaviour.
        /// _originalCapturedViewLeft is recorded at each capture and is the origin that clamping,
        /// thresholds and the fade are all measured from.
        /// </summary>
        private class LiveCommentsDragHelperCallback : ViewDragHelper.Callback
        {
            private static readonly int INVALID_POINTER_ID = -1;
            private readonly float _alphaEndSwipeDistance;
            private readonly float _alphaStartSwipeDistance;
            private readonly View _commentLayout;
            private readonly float _dragDismissThreshold;
            private readonly ValueWrapper<bool> _isDismissed;
            private readonly View _shadowGradient;
            private readonly View _swipeableContent;
            private readonly View _watchersCountLayout;
            private int _activePointerId = INVALID_POINTER_ID;
            private int _originalCapturedViewLeft;
            private ViewDragHelper _viewDragHelper;

            public LiveCommentsDragHelperCallback(float dragDismissThreshold,
                float alphaStartSwipeDistance, float alphaEndSwipeDistance,
                ValueWrapper<bool> isDismissed,
                View swipeableContent, View commentLayout, View watchersCountLayout, View shadowGradient)
            {
                _dragDismissThreshold = dragDismissThreshold;
                _alphaStartSwipeDistance = alphaStartSwipeDistance;
                _alphaEndSwipeDistance = alphaEndSwipeDistance;
                _isDismissed = isDismissed;
                _swipeableContent = swipeableContent;
                _commentLayout = commentLayout;
                _watchersCountLayout = watchersCountLayout;
                _shadowGradient = shadowGradient;
            }
            
            /// <summary>
            /// A pointer that lands on another child still drags the swipeable content:
            /// CaptureChildView captures it directly, and returning false stops the helper from
            /// capturing the touched child.
            /// </summary>
            public override bool TryCaptureView(View child, int pointerId)
            {
                if (child.Id == _swipeableContent.Id)
                {
                    return true;
                }

                _viewDragHelper.CaptureChildView(_swipeableContent, pointerId);
                return false;
            }
            
            public void SetViewDragHelper(ViewDragHelper viewDragHelper)
            {
                _viewDragHelper = viewDragHelper;
            }

            /// <summary>
            /// Edge drags go to the same content, so a swipe from the tracked edge moves it even
            /// when the touch did not start over it.
            /// </summary>
            public override void OnEdgeDragStarted(int edgeFlags, int pointerId)
            {
                _viewDragHelper.CaptureChildView(_swipeableContent, pointerId);
            }

            /// <summary>
            /// Records the content's left at grab time as the origin for this gesture. After a
            /// dismissal that origin is the off-screen position, which is why a restore moves left
            /// from it. Disallowing intercept stops ancestors from taking over the gesture
            /// mid-drag.
            /// </summary>
            public override void OnViewCaptured(View capturedChild, int activePointerId)
            {
                _activePointerId = activePointerId;
                _originalCapturedViewLeft = _swipeableContent.Left;
                _swipeableContent.Parent?.RequestDisallowInterceptTouchEvent(true);
            }

            public override void OnViewDragStateChanged(int state)
            {
            }

            /// <summary>
            /// Picks a target left and lets the helper settle there. Example with width 1000 and
            /// origin 0 while shown: a slow release at 850 passes the 800 threshold, so the target
            /// is 1000 and the flag flips to dismissed; a release at 500 snaps back to 0. On the
            /// next gesture the origin is 1000, and a restore targets 0.
            /// </summary>
            public override void OnViewReleased(View releasedChild, float xvel, float yvel)
            {
                _activePointerId = INVALID_POINTER_ID;
                var width = _swipeableContent.Width;
                int finalLeft;
                if (!_isDismissed.Value)
                {
                    if (ShouldDismiss(_swipeableContent, xvel))
                    {
                        // The clamp keeps a shown content's left at or right of the origin, so
                        // this normally picks origin + width. The result is then capped at width.
                        finalLeft = _swipeableContent.Left < _originalCapturedViewLeft
                            ? _originalCapturedViewLeft - width
                            : _originalCapturedViewLeft + width;
                        finalLeft = finalLeft > width ? width : finalLeft;

                        _isDismissed.Value = true;
                    }
                    else
                    {
                        finalLeft = _originalCapturedViewLeft;
                    }

                    // SettleCapturedViewAt returns true while motion remains; SettleRunnable then
                    // drives ContinueSettling on each animation frame.
                    if (_viewDragHelper.SettleCapturedViewAt(finalLeft,
                        _swipeableContent.Top))
                    {
                        ViewCompat.PostOnAnimation(_swipeableContent,
                            new SettleRunnable(_swipeableContent, _viewDragHelper, _isDismissed));
                    }
                }
                else
                {
                    // While dismissed, the clamp keeps left at or left of the origin, so a restore
                    // targets origin - width, floored at 0.
                    if (ShouldRestore(_swipeableContent, xvel))
                    {
                        finalLeft = _swipeableContent.Left > _originalCapturedViewLeft
                            ? _originalCapturedViewLeft + width
                            : _originalCapturedViewLeft - width;
                        finalLeft = finalLeft < 0 ? 0 : finalLeft;

                        _isDismissed.Value = false;
                    }
                    else
                    {
                        finalLeft = _originalCapturedViewLeft;
                    }

                    if (_viewDragHelper.SettleCapturedViewAt(finalLeft,
                        _swipeableContent.Top))
                    {
                        ViewCompat.PostOnAnimation(_swipeableContent,
                            new SettleRunnable(_swipeableContent, _viewDragHelper, _isDismissed));
                    }
                }
            }

            /// <summary>
            /// A horizontal fling decides by direction alone, whatever the distance: rightward
            /// dismisses and leftward keeps the content. With zero velocity the drag must cover the
            /// threshold, for example round(1000 * 0.8) = 800 pixels.
            /// </summary>
            private bool ShouldDismiss(View child, float xvel)
            {
                if (xvel != 0f)
                {
                    return xvel > 0f;
                }

                var distance = _swipeableContent.Left - _originalCapturedViewLeft;
                var thresholdDistance = (int) Math.Round((double)(_swipeableContent.Width * _dragDismissThreshold));
                return Math.Abs(distance) >= thresholdDistance;
            }

            /// <summary>
            /// Mirrors ShouldDismiss: a leftward fling restores and a rightward one keeps the
            /// content hidden. A still release needs the same distance threshold in either
            /// direction.
            /// </summary>
            private bool ShouldRestore(View child, float xvel)
            {
                if (xvel != 0f)
                {
                    return xvel < 0f;
                }

                var distance = _swipeableContent.Left - _originalCapturedViewLeft;
                var thresholdDistance =
                    (int) Math.Round((double) (_swipeableContent.Width * _dragDismissThreshold));
                return Math.Abs(distance) >= thresholdDistance;
            }

            /// <summary>
            /// A nonzero range lets the helper treat horizontal movement past the slop as a drag; a
            /// range of 0 would stop it capturing.
            /// </summary>
            public override int GetViewHorizontalDragRange(View child)
            {
                return _swipeableContent.Width;
            }

            /// <summary>
            /// Shown content can move only right, between origin and origin + width; dismissed
            /// content can move only left, between origin - width and origin. This one-way range is
            /// what lets OnViewReleased infer the target side.
            /// </summary>
            public override int ClampViewPositionHorizontal(View child, int left, int dx)
            {
                if (!_isDismissed.Value)
                {
                    var minBound = _originalCapturedViewLeft;
                    var maxBound = _originalCapturedViewLeft + _swipeableContent.Width;
                    return Clamp(minBound, left, maxBound);
                }

                {
                    var minBound = _originalCapturedViewLeft - _swipeableContent.Width;
                    var maxBound = _originalCapturedViewLeft;
                    return Clamp(minBound, left, maxBound);
                }
            }

            /// <summary>
            /// Returning the current top locks the drag to the horizontal axis.
            /// </summary>
            public override int ClampViewPositionVertical(View child, int top, int dy)
            {
                return _swipeableContent.Top;
            }

            /// <summary>
            /// Fades the content by its distance from the origin. When shown, with width 1000 and
            /// origin 0, the fade runs from 0 to 800: left 400 gives fraction 0.5 and alpha 0.5,
            /// and left 800 or more gives 0. When dismissed, with origin 1000, it runs back from
            /// 1000 to 200: left 600 gives alpha 0.5, and left below 200 gives 1.
            /// </summary>
            public override void OnViewPositionChanged(View changedView, int left, int top, int dx,
                int dy)
            {
                if (!_isDismissed.Value)
                {
                    var startAlphaSwipeDistance =
                        _originalCapturedViewLeft + _swipeableContent.Width * _alphaStartSwipeDistance;
                    var endAlphaSwipeDistance =
                        _originalCapturedViewLeft + _swipeableContent.Width * _alphaEndSwipeDistance;

                    if (left <= startAlphaSwipeDistance)
                    {
                        _swipeableContent.Alpha = 1f;
                    }
                    else if (left >= endAlphaSwipeDistance)
                    {
                        _swipeableContent.Alpha = 0f;
                    }
                    else
                    {
                        var swipeProgress = Fraction
                            (startAlphaSwipeDistance, endAlphaSwipeDistance, left);

                        var alpha = Clamp(DefaultAlphaStartDistance, 1f - swipeProgress, 1f);

                        _swipeableContent.Alpha = alpha;
                    }
                }
                else
                {
                    var startAlphaSwipeDistance =
                        _originalCapturedViewLeft - _swipeableContent.Width * _alphaStartSwipeDistance;
                    var endAlphaSwipeDistance =
                        _originalCapturedViewLeft - _swipeableContent.Width * _alphaEndSwipeDistance;

                    if (left > startAlphaSwipeDistance)
                    {
                        _swipeableContent.Alpha = DefaultAlphaStartDistance;
                    }
                    else if (left < endAlphaSwipeDistance)
                    {
                        _swipeableContent.Alpha = 1f;
                    }
                    else
                    {
                        var swipeProgress = Fraction
                            (startAlphaSwipeDistance, endAlphaSwipeDistance, left);

                        var alpha = Clamp
                            (DefaultAlphaStartDistance, DefaultAlphaStartDistance + swipeProgress, 1f);
                        
                        _swipeableContent.Alpha = alpha;
                    }
                }
                
                // The other three views copy the content's alpha so the whole overlay fades as
                // one.
                _commentLayout.Alpha = _swipeableContent.Alpha;
                _watchersCountLayout.Alpha = _swipeableContent.Alpha;
                _shadowGradient.Alpha = _swipeableContent.Alpha;

                // At full transparency the comment layout becomes invisible, which keeps its space
                // in the layout but stops it drawing; any alpha above 0 shows it again.
                if (_commentLayout.Alpha == 0)
                {
                    _commentLayout.Visibility = ViewStates.Invisible;
                }
                else
                {
                    _commentLayout.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Steps the settle animation one frame at a time: each Run advances the helper and
        /// re-posts itself while ContinueSettling reports more motion, so the chain ends when the
        /// content reaches its target.
        /// </summary>
        private class SettleRunnable : Java.Lang.Object, Java.Lang.IRunnable
        {
            private readonly View _view;
            private readonly ViewDragHelper _viewDragHelper;
            private ValueWrapper<bool> _isDismissed;

            public SettleRunnable(View view, ViewDragHelper viewDragHelper,
                ValueWrapper<bool> isDismissed)
            {
                _view = view;
                _viewDragHelper = viewDragHelper;
                _isDismissed = isDismissed;
            }

            public void Run()
            {
                // Passing true makes the helper post its switch to the idle state instead of
                // applying it inside this call.
                if (_viewDragHelper != null && _viewDragHelper.ContinueSettling(true))
                {
                    ViewCompat.PostOnAnimation(_view, this);
                }
            }
        }
    }
}

// Stands in for the Android platform: android.view.inputmethod, android.view.animation and android.animation
// (Android.Views.InputMethods, Android.Views.Animations, Android.Animation). Without a screen an animation ends at once.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255, ImeFlagNoExtractUi = 0x10000000, ImeFlagNoFullscreen = 0x2000000 }

    [Register("android/view/inputmethod/EditorInfo", DoNotGenerateAcw = true)]
    public class EditorInfo : Java.Lang.Object
    {
        public ImeAction ImeOptions { get; set; }
        public Android.Text.InputTypes InputType { get; set; }
    }

    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }

    [Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// Always false here, and the two calls below change nothing and always return true.
        /// Android reports on and changes the real keyboard.
        /// </summary>
        public bool IsActive => false;
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;
        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}

namespace Android.Views.Animations
{
    [Register("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;
        IAnimationListener listener;
        bool cancelled;
        protected Animation() { }
        protected Animation(Context context, Android.Util.IAttributeSet attrs) { }
        public virtual long Duration { get; set; }
        public virtual long StartOffset { get; set; }
        public virtual int RepeatCount { get; set; }
        public virtual RepeatMode RepeatMode { get; set; }
        public virtual IInterpolator Interpolator { get; set; }
        public virtual bool HasStarted { get; private set; }
        public virtual bool HasEnded { get; private set; }
        public virtual void SetAnimationListener(IAnimationListener listener) => this.listener = listener;
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        /// <summary>
        /// Does nothing in this stub. Only View.StartAnimation runs an animation, through Run, and
        /// it goes at once to its end; Android starts it on the next frame.
        /// </summary>
        public virtual void Start() { }
        public virtual void Cancel() => cancelled = true;
        public virtual void Reset() { HasStarted = HasEnded = cancelled = false; }
        public virtual void Initialize(int width, int height, int parentWidth, int parentHeight) { }
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }

        internal void Run()
        {
            Reset();
            HasStarted = true;
            listener?.OnAnimationStart(this);
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            if (cancelled) return;
            ApplyTransformation(1f, new Transformation());
            HasEnded = true;
            listener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
            void OnAnimationStart(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationRepeatEventArgs : EventArgs { public AnimationRepeatEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
    }

    public enum RepeatMode { Restart = 1, Reverse = 2 }

    [Register("android/view/animation/Transformation", DoNotGenerateAcw = true)]
    public class Transformation : Java.Lang.Object
    {
        public virtual float Alpha { get; set; } = 1f;
        public virtual Android.Graphics.Matrix Matrix { get; } = new Android.Graphics.Matrix();
    }

    public interface IInterpolator : Android.Animation.ITimeInterpolator { }

    [Register("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
    public class AnimationUtils : Java.Lang.Object
    {
        /// <summary>An animation resource gives an animation that changes nothing: no resource files are read.</summary>
        public static Animation LoadAnimation(Context context, int id) => new AlphaAnimation(1f, 1f);
    }

    [Register("android/view/animation/TranslateAnimation", DoNotGenerateAcw = true)]
    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// The deltas are dropped and no transformation is applied, so running it moves nothing,
        /// unlike Android.
        /// </summary>
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }

    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    [Register("android/view/animation/AlphaAnimation", DoNotGenerateAcw = true)]
    public class AlphaAnimation : Animation
    {
        readonly float from, to;
        public AlphaAnimation(float fromAlpha, float toAlpha) { from = fromAlpha; to = toAlpha; }
        protected override void ApplyTransformation(float interpolatedTime, Transformation t) => t.Alpha = from + (to - from) * interpolatedTime;
    }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator { public virtual float GetInterpolation(float input) => input; }
    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input * input; }
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public DecelerateInterpolator() { }
        /// <summary>
        /// The factor is ignored, so every instance gives the default quadratic curve. Android
        /// raises to the power of twice the factor.
        /// </summary>
        public DecelerateInterpolator(float factor) { }
        public float GetInterpolation(float input) => 1f - (1f - input) * (1f - input);
    }
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0 + 0.5); }
    public class OvershootInterpolator : Java.Lang.Object, IInterpolator
    {
        public OvershootInterpolator() { }
        public OvershootInterpolator(float tension) { }
        /// <summary>
        /// Returns its input unchanged. Android's curve goes past 1 before settling, by an amount
        /// set by the tension.
        /// </summary>
        public float GetInterpolation(float input) => input;
    }
}

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject { float GetInterpolation(float input); }

    [Register("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        public virtual long Duration { get; set; }
        public virtual bool IsRunning { get; protected set; }
        public virtual bool IsStarted => IsRunning;
        public virtual ITimeInterpolator Interpolator { get; set; }
        public virtual Animator SetDuration(long duration) { Duration = duration; return this; }
        public virtual void SetInterpolator(ITimeInterpolator value) => Interpolator = value;
        public virtual void SetTarget(Java.Lang.Object target) { }
        public virtual void AddListener(IAnimatorListener listener) => listeners.Add(listener);
        public virtual void RemoveListener(IAnimatorListener listener) => listeners.Remove(listener);
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        /// <summary>Without a screen an animation ends at once: it runs to its end value and tells its listeners.</summary>
        public virtual void Start()
        {
            IsRunning = true;
            foreach (var l in listeners.ToList()) l.OnAnimationStart(this);
            AnimationStart?.Invoke(this, EventArgs.Empty);
            RunToEnd();
            IsRunning = false;
            foreach (var l in listeners.ToList()) l.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void RunToEnd() { }
        public virtual void Cancel()
        {
            if (!IsRunning) return;
            foreach (var l in listeners.ToList()) l.OnAnimationCancel(this);
            AnimationCancel?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Does nothing here. Android's End jumps a running animation to its end values and calls
        /// the end listeners.
        /// </summary>
        public virtual void End() { }

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }

    [Register("android/animation/AnimatorListenerAdapter", DoNotGenerateAcw = true)]
    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation) { }
        public virtual void OnAnimationEnd(Animator animation) { }
        public virtual void OnAnimationRepeat(Animator animation) { }
        public virtual void OnAnimationStart(Animator animation) { }
    }

    [Register("android/animation/LayoutTransition", DoNotGenerateAcw = true)]
    public class LayoutTransition : Java.Lang.Object
    {
    }

}

namespace Android.Views
{
    [Register("android/view/GestureDetector", DoNotGenerateAcw = true)]
    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;
        MotionEvent down;
        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(Context context, IOnGestureListener listener, Android.OS.Handler handler) : this(context, listener) { }

        /// <summary>Turns touch events into gestures: a down, then a single tap on an up near it, or a fling when it moved.</summary>
        public virtual bool OnTouchEvent(MotionEvent ev)
        {
            if (ev == null || listener == null) return false;
            switch (ev.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = MotionEvent.Obtain(ev);
                    return listener.OnDown(ev);
                case MotionEventActions.Up:
                    if (down == null) return false;
                    float dx = ev.GetX() - down.GetX(), dy = ev.GetY() - down.GetY();
                    var start = down; down = null;
                    // A tap is an up within a fixed 10 pixels of the down in both axes, and
                    // OnSingleTapConfirmed is called at once. Android scales the slop to the
                    // screen and confirms only after the double-tap timeout. This stub never calls
                    // long press, show press or double tap.
                    if (Math.Abs(dx) < 10 && Math.Abs(dy) < 10)
                        return listener.OnSingleTapUp(ev) | (listener is IOnDoubleTapListener d && d.OnSingleTapConfirmed(ev));
                    long dt = Math.Max(1, ev.EventTime - start.EventTime);
                    // Velocity is in pixels per second, from the down and up alone, with the time
                    // floored at 1 ms; for example, dx 300 over 150 ms gives 2000. Android tracks
                    // every move and skips flings under its minimum velocity.
                    return listener.OnFling(start, ev, dx * 1000f / dt, dy * 1000f / dt);
                case MotionEventActions.Move:
                    // Distances run from the down to this move, not from the last scroll as on
                    // Android.
                    return down != null && listener.OnScroll(down, ev, down.GetX() - ev.GetX(), down.GetY() - ev.GetY());
            }
            return false;
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        [Register("android/view/GestureDetector$SimpleOnGestureListener", DoNotGenerateAcw = true)]
        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }
}

// Stands in for AndroidX Core's view and widget helpers (AndroidX.Core.View, AndroidX.Core.Widget,
// AndroidX.Core.Util, AndroidX.Core.Text, AndroidX.Core.Resources): ViewCompat hands the call to the
// view, NestedScrollView is a scroll view that tells its listeners when it scrolls.
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Core.View
{
    using View = Android.Views.View;
    using Drawable = Android.Graphics.Drawables.Drawable;

    public class ViewCompat : Java.Lang.Object
    {
        public static void SetBackgroundTintList(View view, ColorStateList tintList) => view.BackgroundTintList = tintList;
        public static void SetBackground(View view, Drawable background) => view.Background = background;
        public static void SetTranslationZ(View view, float translationZ) => view.TranslationZ = translationZ;
        public static void PostOnAnimation(View view, Java.Lang.IRunnable action) => view.Post(action);
    }

    public interface IMenuProvider : Android.Runtime.IJavaObject
    {
        void OnCreateMenu(IMenu menu, MenuInflater menuInflater);
        bool OnMenuItemSelected(IMenuItem menuItem);
    }

    public class GestureDetectorCompat : Java.Lang.Object
    {
        readonly GestureDetector _detector;
        public GestureDetectorCompat(Context context, GestureDetector.IOnGestureListener listener) { _detector = new GestureDetector(context, listener); }
        public bool OnTouchEvent(MotionEvent e) => _detector.OnTouchEvent(e);
    }
}

namespace AndroidX.Core.Widget
{
    using View = Android.Views.View;

    public static class CompoundButtonCompat
    {
        public static void SetButtonTintList(Android.Widget.CompoundButton button, Android.Content.Res.ColorStateList tint) => button.ButtonTintList = tint;
    }

    public class NestedScrollView : FrameLayout
    {
        IOnScrollChangeListener _listener;

        public NestedScrollView(Context context) : base(context) { }
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public new event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public virtual void SetOnScrollChangeListener(IOnScrollChangeListener listener) => _listener = listener;

        public virtual bool FullScroll(int direction)
        {
            // Only the up direction scrolls, to the top; AndroidX's also scrolls to the bottom for
            // down, and returns whether focus moved rather than always true.
            if (direction == (int)FocusSearchDirection.Up) ScrollTo(ScrollX, 0);
            return true;
        }

        /// <summary>
        /// Jumps at once instead of animating.
        /// </summary>
        public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        /// <summary>Moves to (x, y) and tells the listener and the ScrollChange handlers.</summary>
        public override void ScrollTo(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            base.ScrollTo(x, y);
            if (oldX == x && oldY == y) return;
            _listener?.OnScrollChange(this, x, y, oldX, oldY);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Only the view and ScrollY are kept; the X and old offsets passed in are dropped,
            /// unlike the bound args, which carry them.
            /// </summary>
            public ScrollChangeEventArgs(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY) { V = v; ScrollY = scrollY; }
            public NestedScrollView V { get; }
            public int ScrollY { get; }
        }

        public interface IOnScrollChangeListener : IJavaObject
        {
            void OnScrollChange(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
        }
    }
}

// Namespaces the app imports without naming a type of them.
namespace AndroidX.Core.Util { internal static class NamespaceMarker { } }
namespace AndroidX.Core.Text { internal static class NamespaceMarker { } }
namespace AndroidX.Core.Resources { internal static class NamespaceMarker { } }

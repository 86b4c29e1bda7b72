// Stands in for the AndroidX layout libraries: ConstraintLayout (AndroidX.ConstraintLayout.Widget),
// CardView, CoordinatorLayout with its behaviours, DrawerLayout, SwipeRefreshLayout with its
// progress drawable, ViewPager with its adapter, and CustomView's drag helper. There is no screen:
// containers keep what is set, a constraint set keeps the constraints it is given, a pager keeps its
// adapter and current page, makes the pages around it (a fragment adapter's fragments added) and tells
// its listeners when the page changes.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.ConstraintLayout.Widget
{
    using View = Android.Views.View;

    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }


        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public const int ParentId = 0;
            public const int Unset = -1;

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            public int TopToTop = Unset, TopToBottom = Unset, BottomToBottom = Unset, BottomToTop = Unset;
            public int StartToStart = Unset, StartToEnd = Unset, EndToEnd = Unset, EndToStart = Unset;
            public float HorizontalBias = 0.5f;
        }
    }

    /// <summary>Keeps, per view id, the constraints set on it; ApplyTo hands them to the layout's children.</summary>
    public class ConstraintSet : Java.Lang.Object
    {
        public const int ParentId = 0;
        public const int MatchConstraint = 0;
        public const int WrapContent = -2;
        public const int MatchConstraintWrap = 1;
        public const int MatchConstraintSpread = 0;
        public const int Spread = 0;
        public const int Top = 3, Bottom = 4, Start = 6, End = 7;

        internal sealed class Constraint
        {
            public readonly Dictionary<int, (int EndId, int EndSide, int Margin)> Anchors = new Dictionary<int, (int, int, int)>();
            public int? Width, DefaultWidth;
            public float? HorizontalBias;
        }

        readonly Dictionary<int, Constraint> _constraints = new Dictionary<int, Constraint>();

        Constraint Get(int viewId) => _constraints.TryGetValue(viewId, out var c) ? c : _constraints[viewId] = new Constraint();

        public virtual void Clone(ConstraintLayout constraintLayout)
        {
            // Records each child's id with no constraints and skips children without an id;
            // ConstraintLayout's Clone copies each child's current constraints and throws for a
            // missing id.
            _constraints.Clear();
            for (var i = 0; i < constraintLayout.ChildCount; i++)
            {
                var child = constraintLayout.GetChildAt(i);
                if (child.Id != -1) Get(child.Id);
            }
        }

        public virtual void Clone(ConstraintSet set)
        {
            _constraints.Clear();
            foreach (var (id, c) in set._constraints)
            {
                var copy = Get(id);
                foreach (var a in c.Anchors) copy.Anchors[a.Key] = a.Value;
                (copy.Width, copy.DefaultWidth, copy.HorizontalBias) = (c.Width, c.DefaultWidth, c.HorizontalBias);
            }
        }

        public virtual void Connect(int startID, int startSide, int endID, int endSide) => Connect(startID, startSide, endID, endSide, 0);
        public virtual void Connect(int startID, int startSide, int endID, int endSide, int margin) => Get(startID).Anchors[startSide] = (endID, endSide, margin);
        public virtual void Clear(int viewId, int anchor) => Get(viewId).Anchors.Remove(anchor);
        public virtual void Clear(int viewId) => _constraints.Remove(viewId);

        public virtual void SetMargin(int viewId, int anchor, int value)
        {
            var c = Get(viewId);
            // A margin for an anchor not yet connected is dropped; ConstraintLayout's set keeps it
            // for the side regardless.
            if (c.Anchors.TryGetValue(anchor, out var a)) c.Anchors[anchor] = (a.EndId, a.EndSide, value);
        }

        public virtual void ConstrainWidth(int viewId, int width) => Get(viewId).Width = width;
        public virtual void ConstrainDefaultWidth(int viewId, int width) => Get(viewId).DefaultWidth = width;
        public virtual void SetHorizontalBias(int viewId, float bias) => Get(viewId).HorizontalBias = bias;

        /// <summary>Writes each constrained child's width, bias and anchors into its layout parameters.</summary>
        public virtual void ApplyTo(ConstraintLayout constraintLayout)
        {
            for (var i = 0; i < constraintLayout.ChildCount; i++)
            {
                var child = constraintLayout.GetChildAt(i);
                if (!_constraints.TryGetValue(child.Id, out var c) || child.LayoutParameters is not ConstraintLayout.LayoutParams lp) continue;
                // The default width set by ConstrainDefaultWidth is never applied here.
                if (c.Width.HasValue) lp.Width = c.Width.Value;
                if (c.HorizontalBias.HasValue) lp.HorizontalBias = c.HorizontalBias.Value;
                // Only anchors in the set are written, so an anchor cleared from the set leaves
                // the child's earlier value; ConstraintLayout's ApplyTo rewrites every constraint
                // field of the child.
                foreach (var (side, (endId, endSide, margin)) in c.Anchors)
                {
                    switch ((side, endSide))
                    {
                        case (Top, Top): lp.TopToTop = endId; lp.TopMargin = margin; break;
                        case (Top, Bottom): lp.TopToBottom = endId; lp.TopMargin = margin; break;
                        case (Bottom, Bottom): lp.BottomToBottom = endId; lp.BottomMargin = margin; break;
                        case (Bottom, Top): lp.BottomToTop = endId; lp.BottomMargin = margin; break;
                        case (Start, Start): lp.StartToStart = endId; lp.MarginStart = margin; break;
                        case (Start, End): lp.StartToEnd = endId; lp.MarginStart = margin; break;
                        case (End, End): lp.EndToEnd = endId; lp.MarginEnd = margin; break;
                        case (End, Start): lp.EndToStart = endId; lp.MarginEnd = margin; break;
                    }
                }
                child.LayoutParameters = lp;
            }
        }
    }

    public class Group : View
    {
        public Group(Context context) : base(context) { }
        public Group(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected Group(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual ColorStateList CardBackgroundColor { get; private set; }
        public virtual float Radius { get; set; }
        public virtual void SetCardBackgroundColor(int color) => CardBackgroundColor = ColorStateList.ValueOf(new Color(color));
        public virtual void SetCardBackgroundColor(ColorStateList color) => CardBackgroundColor = color;
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    using View = Android.Views.View;

    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CoordinatorLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }


        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public virtual Behavior Behavior { get; set; }
        }

        public abstract class Behavior : Java.Lang.Object
        {
            protected Behavior() { }
            protected Behavior(Context context, IAttributeSet attrs) { }
            protected Behavior(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public virtual bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type) => false;
            public virtual void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type) { }
            public virtual void OnStopNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int type) { }
        }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    using View = Android.Views.View;

    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;

        readonly List<IDrawerListener> _listeners = new List<IDrawerListener>();
        readonly HashSet<int> _open = new HashSet<int>();

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int DrawerLockMode { get; private set; }
        /// <summary>
        /// Only stores the mode; DrawerLayout closes an open drawer when it is locked closed.
        /// </summary>
        public virtual void SetDrawerLockMode(int lockMode) => DrawerLockMode = lockMode;
        public virtual void AddDrawerListener(IDrawerListener listener) => _listeners.Add(listener);


        public virtual void OpenDrawer(int gravity)
        {
            // Being locked closed blocks this call, though DrawerLayout lets code open such a
            // drawer; listeners are told at once and get the layout, not the drawer view.
            if (DrawerLockMode == LockModeLockedClosed || !_open.Add(gravity)) return;
            foreach (var l in _listeners.ToArray()) l.OnDrawerOpened(this);
        }

        public virtual void CloseDrawer(int gravity)
        {
            if (!_open.Remove(gravity)) return;
            foreach (var l in _listeners.ToArray()) l.OnDrawerClosed(this);
        }

        readonly HashSet<View> _openViews = new HashSet<View>();

        /// <summary>
        /// Drawers opened by view and by gravity are tracked apart, so one opened one way is not
        /// closed the other; DrawerLayout maps a gravity to its drawer.
        /// </summary>
        public virtual void OpenDrawer(View drawerView)
        {
            if (DrawerLockMode == LockModeLockedClosed || !_openViews.Add(drawerView)) return;
            foreach (var l in _listeners.ToArray()) l.OnDrawerOpened(drawerView);
        }

        public virtual void CloseDrawer(View drawerView)
        {
            if (!_openViews.Remove(drawerView)) return;
            foreach (var l in _listeners.ToArray()) l.OnDrawerClosed(drawerView);
        }


        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler Refresh;
        public virtual bool Refreshing { get; set; }
        public virtual void SetColorSchemeColors(params int[] colors) { }

        /// <summary>What a pull-to-refresh gesture does: shows refreshing and raises Refresh.</summary>
        protected virtual void OnRefresh()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CircularProgressDrawable : Drawable
    {
        public CircularProgressDrawable(Context context) { }
        public virtual float StrokeWidth { get; set; }
        public virtual float CenterRadius { get; set; }
        public virtual bool IsRunning { get; private set; }
        public virtual void Start() => IsRunning = true;
        public virtual void Stop() => IsRunning = false;
        /// <summary>
        /// Nothing is drawn and Start only sets IsRunning; AndroidX's drawable animates a spinning
        /// arc.
        /// </summary>
        public override void Draw(Canvas canvas) { }
        public override void SetAlpha(int alpha) { }
        public override void SetColorFilter(ColorFilter colorFilter) { }
        public override int Opacity => (int)Format.Translucent;
    }
}

namespace AndroidX.ViewPager.Widget
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        /// <summary>
        /// Does nothing, so a pager does not make its pages again; PagerAdapter's tells its pager
        /// to repopulate.
        /// </summary>
        public virtual void NotifyDataSetChanged() { }
        /// <summary>Makes the page at the position in the pager: a fragment adapter adds the page's fragment.</summary>
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;
    }

    public class ViewPager : ViewGroup
    {
        readonly List<IOnPageChangeListener> _listeners = new List<IOnPageChangeListener>();
        PagerAdapter _adapter;
        int _current;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual PagerAdapter Adapter
        {
            get => _adapter;
            set { _adapter = value; _current = 0; Populate(); }
        }

        /// <summary>As Android's pager lays out, the current page and those within the offscreen limit are made.</summary>
        void Populate()
        {
            // Pages are never destroyed here, unlike ViewPager's pages beyond the limit. With five
            // pages, limit 1 and current 3, pages 2 to 4 are made.
            for (var i = Math.Max(0, _current - OffscreenPageLimit); i < Math.Min(_adapter?.Count ?? 0, _current + OffscreenPageLimit + 1); i++)
                _adapter.InstantiateItem(this, i);
        }

        /// <summary>
        /// A limit below 1 is kept as set; ViewPager raises it to 1. Here 0 makes only the current
        /// page.
        /// </summary>
        public virtual int OffscreenPageLimit { get; set; } = 1;

        public virtual int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        /// <summary>Moves to the page, kept within the adapter's pages, and tells the listeners.</summary>
        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            var count = _adapter?.Count ?? 0;
            if (count == 0) return;
            item = Math.Clamp(item, 0, count - 1);
            if (item == _current) return;
            _current = item;
            Populate();
            // The smoothScroll flag is ignored and only OnPageSelected is raised; ViewPager also
            // sends scroll and scroll-state callbacks as it moves.
            foreach (var l in _listeners.ToArray()) l.OnPageSelected(item);
        }

        public virtual void AddOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Add(listener);
        public virtual void RemoveOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Remove(listener);

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class SimpleOnPageChangeListener : Java.Lang.Object, IOnPageChangeListener
        {
            public SimpleOnPageChangeListener() { }
            protected SimpleOnPageChangeListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual void OnPageScrollStateChanged(int state) { }
            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
            public virtual void OnPageSelected(int position) { }
        }
    }
}

namespace AndroidX.CustomView.Widget
{
    using View = Android.Views.View;

    public class ViewDragHelper : Java.Lang.Object
    {
        public const int StateIdle = 0;
        public const int StateDragging = 1;
        public const int StateSettling = 2;

        readonly ViewGroup _parent;
        readonly Callback _callback;

        ViewDragHelper(ViewGroup forParent, Callback cb) { _parent = forParent; _callback = cb; }

        public static ViewDragHelper Create(ViewGroup forParent, float sensitivity, Callback cb) => new ViewDragHelper(forParent, cb);
        public static ViewDragHelper Create(ViewGroup forParent, Callback cb) => new ViewDragHelper(forParent, cb);


        public virtual int ViewDragState { get; private set; }
        public virtual void SetEdgeTrackingEnabled(int edgeFlags) { }

        /// <summary>Takes hold of the child for dragging and tells the callback.</summary>
        public virtual void CaptureChildView(View childView, int activePointerId)
        {
            // Any view is taken; AndroidX's helper throws when the view is not a direct child of
            // the parent it was created for.
            _callback.OnViewCaptured(childView, activePointerId);
            ViewDragState = StateDragging;
            _callback.OnViewDragStateChanged(StateDragging);
        }

        /// <summary>
        /// No touch is tracked and nothing moves or settles here; SettleCapturedViewAt only returns
        /// false.
        /// </summary>
        public virtual bool ShouldInterceptTouchEvent(MotionEvent ev) => false;
        public virtual void ProcessTouchEvent(MotionEvent ev) { }
        public virtual bool ContinueSettling(bool deferCallbacks) => false;
        public virtual bool SettleCapturedViewAt(int finalLeft, int finalTop) => false;


        public abstract class Callback : Java.Lang.Object
        {
            protected Callback() { }
            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public abstract bool TryCaptureView(View child, int pointerId);
            public virtual void OnViewDragStateChanged(int state) { }
            public virtual void OnViewPositionChanged(View changedView, int left, int top, int dx, int dy) { }
            public virtual void OnViewCaptured(View capturedChild, int activePointerId) { }
            public virtual void OnViewReleased(View releasedChild, float xvel, float yvel) { }
            public virtual void OnEdgeDragStarted(int edgeFlags, int pointerId) { }
            public virtual int GetViewHorizontalDragRange(View child) => 0;
            public virtual int ClampViewPositionHorizontal(View child, int left, int dx) => 0;
            public virtual int ClampViewPositionVertical(View child, int top, int dy) => 0;
        }
    }
}

// Stands in for the Android platform: android.view (Android.Views). Views keep what is set on them;
// FindViewById hands back the view of an id, made on first look-up (with a shape for background and
// layout params, as a layout gives them) and kept (Descendants lists them).
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>Finds or makes the view of an id: made on first look-up, via the requested type's constructor taking a Context where it has one, and kept;
    /// its background is a shape, as the drawable a layout gives a view is, and it has the layout params a layout's view has.</summary>
    public static class ViewLookup
    {
        public static T Find<T>(Dictionary<int, View> views, Context context, int id) where T : View
        {
            lock (views)
            {
                if (views.TryGetValue(id, out var v) && v is T t)
                    return t;
                var made = Make(typeof(T), context) as T;
                if (made != null)
                {
                    made.Id = id;
                    made.Background ??= new GradientDrawable();
                    made.LayoutParameters ??= new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    views[id] = made;
                }
                return made;
            }
        }

        public static object Make(Type type, Context context)
        {
            if (type.IsAbstract || type.IsInterface)
                type = typeof(View).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(Android.Widget.FrameLayout)) ? typeof(Android.Widget.FrameLayout) : null;
            if (type == null)
                return null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            try
            {
                var c1 = type.GetConstructor(flags, null, new[] { typeof(Context) }, null);
                if (c1 != null) return c1.Invoke(new object[] { context });
                var c2 = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
                if (c2 != null) return c2.Invoke(new object[] { context, null });
                var c0 = type.GetConstructor(flags, null, Type.EmptyTypes, null);
                if (c0 != null) return c0.Invoke(null);
                var cj = type.GetConstructor(flags, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
                if (cj != null) return cj.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
            }
            catch (TargetInvocationException) { }
            return null;
        }
    }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, Left = 3, Top = 48, Right = 5, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17,
        Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119, ClipHorizontal = 8, ClipVertical = 128,
        HorizontalGravityMask = 7, VerticalGravityMask = 112, RelativeLayoutDirection = 8388608,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
        AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48, MaskAdjust = 240, MaskState = 15,
    }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }

    public enum MotionEventActions
    {
        Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, HoverMove = 7, Scroll = 8, HoverEnter = 9, HoverExit = 10,
        Mask = 255, PointerIndexMask = 0xff00, ButtonPress = 11, ButtonRelease = 12,
    }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public enum Keycode
    {
        Unknown = 0, Back = 4, Home = 3, Enter = 66, Del = 67, Menu = 82, Search = 84, VolumeUp = 24, VolumeDown = 25, Space = 62, Tab = 61,
        Escape = 111, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23, NumpadEnter = 160, ForwardDel = 112,
    }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LightNavigationBar = 16, LayoutStable = 256, LayoutHideNavigation = 512,
        LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192,
    }
    [Flags]
    public enum WindowManagerFlags
    {
        AllowLockWhileScreenOn = 1, DimBehind = 2, NotFocusable = 8, NotTouchable = 16, NotTouchModal = 32, KeepScreenOn = 128, LayoutInScreen = 256,
        LayoutNoLimits = 512, Fullscreen = 1024, ForceNotFullscreen = 2048, Secure = 8192, ShowWhenLocked = 524288, TurnScreenOn = 2097152,
        TranslucentStatus = 67108864, TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = int.MinValue, LayoutInsetDecor = 65536,
    }

    public enum WindowFeatures { NoTitle = 1, ActionBar = 8, ActionBarOverlay = 9, ContentTransitions = 12, ActivityTransitions = 13 }

    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }

    public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }

    public enum DescendantFocusability { BeforeDescendants = 0x20000, AfterDescendants = 0x40000, BlockDescendants = 0x60000 }

    public enum ScrollAxis { None = 0, Horizontal = 1, Vertical = 2 }

    public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    public enum OverScrollMode { Always = 0, IfContentScrolls = 1, Never = 2 }

    public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 16777216, OutsideOverlay = 33554432, OutsideInset = 50331648 }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    [Register("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
    public class ContextThemeWrapper : Android.Content.ContextWrapper
    {
        public ContextThemeWrapper() : base(null) { }
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { ThemeResId = themeResId; }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int ThemeResId { get; private set; }
        public override void SetTheme(int resid) => ThemeResId = resid;
    }

    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object, Drawable.ICallback, KeyEvent.ICallback
    {
        readonly Dictionary<int, View> views = new Dictionary<int, View>();
        readonly Dictionary<int, Java.Lang.Object> tags = new Dictionary<int, Java.Lang.Object>();
        Context context;
        ViewTreeObserver treeObserver;
        ViewStates visibility;
        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;
        IOnFocusChangeListener focusListener;

        public View(Context context) { this.context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context Context => context ?? Android.App.Application.Context;
        public virtual Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;
        public virtual int Id { get; set; } = -1;
        public virtual ViewStates Visibility
        {
            get => visibility;
            set { var old = visibility; visibility = value; if (old != value) OnVisibilityChanged(this, value); }
        }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Clickable { get; set; }
        public virtual bool LongClickable { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public virtual bool Activated { get; set; }
        public virtual bool Pressed { get; set; }
        public virtual bool HasFocus { get; private set; }
        public virtual bool IsFocused => HasFocus;
        /// <summary>
        /// Only this view's own visibility counts. Android also needs every ancestor visible and
        /// the view attached.
        /// </summary>
        public virtual bool IsShown => Visibility == ViewStates.Visible;
        public virtual bool IsAttachedToWindow { get; private set; }
        /// <summary>
        /// True once the view has a size. Android tracks whether a layout pass ran, even one giving
        /// zero size.
        /// </summary>
        public virtual bool IsLaidOut => Width > 0 || Height > 0;
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual Java.Lang.Object GetTag(int key) { tags.TryGetValue(key, out var v); return v; }
        public virtual void SetTag(int key, Java.Lang.Object tag) => tags[key] = tag;
        public virtual float Alpha { get; set; } = 1f;
        public virtual float TranslationX { get; set; }
        public virtual float TranslationY { get; set; }
        public virtual float TranslationZ { get; set; }
        public virtual float ScaleX { get; set; } = 1f;
        public virtual float ScaleY { get; set; } = 1f;
        public virtual float Rotation { get; set; }
        public virtual float Elevation { get; set; }
        public virtual float GetX() => Left + TranslationX;
        public virtual float GetY() => Top + TranslationY;
        public virtual void SetX(float x) => TranslationX = x - Left;
        public virtual void SetY(float y) => TranslationY = y - Top;
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public virtual int Left { get; set; }
        public virtual int Top { get; set; }
        public virtual int Right { get; set; }
        public virtual int Bottom { get; set; }
        public virtual int Width => Right - Left;
        public virtual int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public virtual int MinimumWidth { get; set; }
        public virtual int MinimumHeight { get; set; }
        public virtual int PaddingLeft { get; private set; }
        public virtual int PaddingTop { get; private set; }
        public virtual int PaddingRight { get; private set; }
        public virtual int PaddingBottom { get; private set; }
        public virtual int ScrollX { get; set; }
        public virtual int ScrollY { get; set; }
        public virtual Drawable Background { get; set; }
        public virtual Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
        public virtual Drawable Foreground { get; set; }
        public virtual IViewParent Parent { get; internal set; }
        public virtual View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
        public virtual string ContentDescription { get; set; }
        public virtual LayoutDirection LayoutDirection { get; set; }
        public virtual ImportantForAccessibility ImportantForAccessibility { get; set; }
        public virtual SystemUiFlags SystemUiFlags { get; set; }
        public virtual bool ClipToOutline { get; set; }
        public virtual OverScrollMode OverScrollMode { get; set; }
        public virtual TextAlignment TextAlignment { get; set; }
        public virtual Android.Views.Animations.Animation Animation { get; set; }
        /// <summary>
        /// A new main-thread handler on each call, attached or not. Android gives null until the
        /// view is attached.
        /// </summary>
        public virtual Handler Handler => new Handler(Looper.MainLooper);
        public virtual ViewTreeObserver ViewTreeObserver => treeObserver ??= new ViewTreeObserver();
        public virtual IWindowManager WindowManager => null;
        public virtual IBinder WindowToken => null;
        public virtual Display Display => new Display();

        static int nextGeneratedId = 1;
        public static int GenerateViewId() => Interlocked.Increment(ref nextGeneratedId) & 0x00FFFFFF;
        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);
        public virtual ScrollbarStyles ScrollBarStyle { get; set; }
        public virtual TouchDelegate TouchDelegate { get; set; }
        public virtual void DestroyDrawingCache() { }
        public virtual void GetWindowVisibleDisplayFrame(Rect outRect) { var m = Resources?.DisplayMetrics ?? new DisplayMetrics(); outRect?.Set(0, 0, m.WidthPixels, m.HeightPixels); }
        readonly List<IOnLayoutChangeListener> layoutChangeListeners = new List<IOnLayoutChangeListener>();
        public virtual void AddOnLayoutChangeListener(IOnLayoutChangeListener listener) => layoutChangeListeners.Add(listener);
        public virtual void RemoveOnLayoutChangeListener(IOnLayoutChangeListener listener) => layoutChangeListeners.Remove(listener);
        public virtual bool CallOnClick() { clickListener?.OnClick(this); click?.Invoke(this, EventArgs.Empty); return clickListener != null || click != null; }
        /// <summary>
        /// Gives extraSpace zeros only. Android fills in the view's own states (enabled, pressed
        /// and the like) ahead of the extra room.
        /// </summary>
        public virtual int[] OnCreateDrawableState(int extraSpace) => new int[extraSpace];
        protected static int[] MergeDrawableStates(int[] baseState, int[] additionalState)
        {
            int i = Array.FindLastIndex(baseState, s => s != 0) + 1;
            // Copies only what fits after the last non-zero entry. Android throws when the base
            // array has no room.
            Array.Copy(additionalState, 0, baseState, i, Math.Min(additionalState.Length, baseState.Length - i));
            return baseState;
        }
        public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public virtual void SetBackgroundResource(int resid) { BackgroundResource = resid; Background = Resources.GetDrawable(resid); }
        public int BackgroundResource { get; private set; }
        public virtual void SetBackgroundDrawable(Drawable background) => Background = background;
        public virtual void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
        public virtual void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; LongClickable = true; }
        public virtual void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        // Events: raised by the matching Perform/Dispatch methods; a click or long-click handler makes the view
        // clickable or long-clickable, as its listener does.
        EventHandler click;
        EventHandler<LongClickEventArgs> longClick;
        public event EventHandler Click { add { click += value; Clickable = true; } remove => click -= value; }
        public event EventHandler<LongClickEventArgs> LongClick { add { longClick += value; LongClickable = true; } remove => longClick -= value; }
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public virtual bool PerformClick()
        {
            // A disabled view does not click here. Android's PerformClick calls the listener
            // whether or not the view is enabled.
            if (!Enabled) return false;
            clickListener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return clickListener != null || click != null;
        }

        public virtual bool PerformLongClick()
        {
            if (!Enabled) return false;
            bool handled = longClickListener?.OnLongClick(this) ?? false;
            var args = new LongClickEventArgs(true);
            if (longClick != null) { longClick(this, args); handled |= args.Handled; }
            return handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            // The touch listener is called even on a disabled view. Android calls it only when the
            // view is enabled.
            if (touchListener != null && touchListener.OnTouch(this, e)) return true;
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null) { var args = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, args); if (args.Handled) return true; }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        /// <summary>
        /// Always succeeds, and no other view loses focus. Android refuses a view that is not
        /// focusable and keeps one focused view per window.
        /// </summary>
        public virtual bool RequestFocus() { SetFocus(true); return true; }
        public virtual bool RequestFocus(FocusSearchDirection direction) => RequestFocus();
        public virtual void ClearFocus() => SetFocus(false);
        void SetFocus(bool focus)
        {
            if (HasFocus == focus) return;
            HasFocus = focus;
            OnFocusChanged(focus, FocusSearchDirection.Forward, null);
            focusListener?.OnFocusChange(this, focus);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, focus));
        }

        /// <summary>Lays the view out at the given bounds, as a host's layout pass does.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            int ol = Left, ot = Top, or = Right, ob = Bottom;
            bool changed = l != ol || t != ot || r != or || b != ob;
            Left = l; Top = t; Right = r; Bottom = b;
            // OnSizeChanged runs on any change of bounds, including a move. Android calls it only
            // when width or height changes. Example: moving from 0,0,100,50 to 10,0,110,50 calls
            // OnSizeChanged(100, 50, 100, 50) here.
            if (changed) OnSizeChanged(r - l, b - t, or - ol, ob - ot);
            OnLayout(changed, l, t, r, b);
            if (changed)
            {
                foreach (var lc in layoutChangeListeners.ToList()) lc.OnLayoutChange(this, l, t, r, b, ol, ot, or, ob);
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
            }
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
        public static int GetDefaultSize(int size, int measureSpec)
        {
            var mode = MeasureSpec.GetMode(measureSpec);
            return mode == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
        }
        public static int ResolveSizeAndState(int size, int measureSpec, int childMeasuredState)
        {
            var mode = MeasureSpec.GetMode(measureSpec); var specSize = MeasureSpec.GetSize(measureSpec);
            // childMeasuredState is ignored and no too-small state bit is added, so the result is
            // a plain size.
            return mode == MeasureSpecMode.Exactly ? specSize : mode == MeasureSpecMode.AtMost ? Math.Min(size, specSize) : size;
        }

        internal void Attach(bool attached)
        {
            if (IsAttachedToWindow == attached) return;
            IsAttachedToWindow = attached;
            if (attached) { OnAttachedToWindow(); ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this)); }
            else { OnDetachedFromWindow(); ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this)); }
            if (this is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++) g.GetChildAt(i).Attach(attached);
        }

        // Overridable parts of the view's life
        protected virtual void OnDraw(Canvas canvas) { }
        /// <summary>
        /// Draws only OnDraw: no background, children or foreground, as Android's Draw would add.
        /// </summary>
        public virtual void Draw(Canvas canvas) => OnDraw(canvas);
        protected virtual void DispatchDraw(Canvas canvas) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnFinishInflate() { }
        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) => ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, l, t, oldl, oldt));
        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }
        protected virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        protected virtual IParcelable OnSaveInstanceState() => null;
        protected virtual void OnRestoreInstanceState(IParcelable state) { }
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // An up alone clicks a clickable view. Android needs the gesture to begin with a down
            // on the view, end inside it, and the view to be enabled (PerformClick checks that
            // here).
            if (e?.Action == MotionEventActions.Up && Clickable) return PerformClick();
            return Clickable;
        }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyMultiple(Keycode keyCode, int count, KeyEvent e) => false;
        public virtual bool OnCheckIsTextEditor() => false;
        public virtual void InvalidateDrawable(Drawable who) => Invalidate();
        public virtual void ScheduleDrawable(Drawable who, Java.Lang.IRunnable what, long when) { }
        public virtual void UnscheduleDrawable(Drawable who, Java.Lang.IRunnable what) { }
        public virtual void ScrollTo(int x, int y) { int ox = ScrollX, oy = ScrollY; ScrollX = x; ScrollY = y; if (ox != x || oy != y) OnScrollChanged(x, y, ox, oy); }
        public virtual void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);
        public virtual bool CanScrollVertically(int direction) => false;
        public virtual bool CanScrollHorizontally(int direction) => false;

        /// <summary>
        /// These do nothing: nothing is redrawn or laid out again, and no request reaches the
        /// parent.
        /// </summary>
        public virtual void Invalidate() { }
        public virtual void PostInvalidate() { }
        public virtual void RequestLayout() { }
        public virtual void RefreshDrawableState() { }
        public virtual void BringToFront() { }
        /// <summary>
        /// Only this view's position in its parent is given. Android adds every ancestor's offset
        /// and the window's.
        /// </summary>
        public virtual void GetLocationOnScreen(int[] outLocation) { if (outLocation?.Length >= 2) { outLocation[0] = (int)GetX(); outLocation[1] = (int)GetY(); } }
        /// <summary>
        /// Gives the bounds in the parent's coordinates, unclipped. Android gives them in the
        /// root's, clipped by the ancestors.
        /// </summary>
        public virtual bool GetGlobalVisibleRect(Rect r) { r?.Set(Left, Top, Right, Bottom); return IsShown; }
        public virtual bool GetLocalVisibleRect(Rect r) { r?.Set(0, 0, Width, Height); return IsShown; }
        public virtual void GetHitRect(Rect outRect) => outRect?.Set(Left, Top, Right, Bottom);

        public bool Post(Action action) { Handler.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable action) { Handler.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Handler.PostDelayed(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) { Handler.PostDelayed(action, delayMillis); return true; }
        /// <summary>
        /// Nothing is removed, so an action already posted still runs. Android takes it off the
        /// queue.
        /// </summary>
        public bool RemoveCallbacks(Action action) => true;
        public bool RemoveCallbacks(Java.Lang.IRunnable action) => true;

        public virtual ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);
        /// <summary>
        /// Runs the animation synchronously to its end before returning. Android starts it on the
        /// next drawing pass.
        /// </summary>
        public virtual void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; animation?.Run(); }
        public virtual void ClearAnimation() { Animation?.Cancel(); Animation = null; }

        public virtual T FindViewById<T>(int id) where T : View
        {
            // Android gives null where no view in the tree has the id. Here the view's own made
            // views are searched too; failing that, a new view of type T is made and kept,
            // replacing a kept view of another type under that id.
            var found = FindViewTraversal(id);
            if (found is T t) return t;
            return ViewLookup.Find<T>(views, Context, id);
        }

        public virtual View FindViewById(int id) => FindViewById<View>(id);

        /// <summary>The views inside it, depth first: its children and the views its look-ups made; a host may read them.</summary>
        public IEnumerable<View> Descendants()
        {
            List<View> inside;
            lock (views) inside = views.Values.ToList();
            if (this is ViewGroup group)
                inside.InsertRange(0, Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).Where(v => v != null && !inside.Contains(v)));
            return inside.SelectMany(v => v.Descendants().Prepend(v));
        }
        public virtual T FindViewWithTag<T>(Java.Lang.Object tag) where T : View => Equals(Tag, tag) ? this as T : null;
        public virtual View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTag<View>(tag);

        internal virtual View FindViewTraversal(int id)
        {
            if (id == Id) return this;
            lock (views) return views.TryGetValue(id, out var v) ? v : null;
        }

        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public interface IOnFocusChangeListener : IJavaObject { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnLayoutChangeListener : IJavaObject { void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom); }
        public interface IOnScrollChangeListener : IJavaObject { void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY); }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; }
            public bool Handled { get; set; }
            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            { Left = left; Top = top; Right = right; Bottom = bottom; OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom; }
            public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
            public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) { AttachedView = attachedView; }
            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView) { DetachedView = detachedView; }
            public View DetachedView { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY) { V = v; ScrollX = scrollX; ScrollY = scrollY; OldScrollX = oldScrollX; OldScrollY = oldScrollY; }
            public View V { get; } public int ScrollX { get; } public int ScrollY { get; } public int OldScrollX { get; } public int OldScrollY { get; }
        }

        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }

    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract partial class ViewGroup : View, IViewParent, IViewManager
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int ChildCount => children.Count;
        public virtual View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public virtual int IndexOfChild(View child) => children.IndexOf(child);
        public virtual DescendantFocusability DescendantFocusability { get; set; }
        public virtual View FocusedChild => children.FirstOrDefault(c => c.HasFocus || (c is ViewGroup g && g.FocusedChild != null));
        public virtual Android.Animation.LayoutTransition LayoutTransition { get; set; }

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public virtual void AddView(View child) => AddView(child, -1, child?.LayoutParameters ?? GenerateDefaultLayoutParams());
        public virtual void AddView(View child, int index) => AddView(child, index, child?.LayoutParameters ?? GenerateDefaultLayoutParams());
        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null) return;
            // A child that already has a parent is moved here. Android throws when the child
            // already has one.
            if (child.Parent is ViewGroup old) old.RemoveView(child);
            child.LayoutParameters = @params;
            // An index past the end appends. Android throws for an index above the child count.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            child.Parent = this;
            OnViewAdded(child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            if (IsAttachedToWindow) child.Attach(true);
        }
        public virtual void RemoveView(View view)
        {
            if (view == null || !children.Remove(view)) return;
            view.Parent = null;
            if (view.IsAttachedToWindow) view.Attach(false);
            OnViewRemoved(view);
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, view));
        }
        public virtual void RemoveViewAt(int index) => RemoveView(GetChildAt(index));
        public virtual void RemoveAllViews() { foreach (var c in children.ToList()) RemoveView(c); }
        public virtual void UpdateViewLayout(View view, LayoutParams @params) { if (view != null) view.LayoutParameters = @params; }
        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }
        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        /// <summary>
        /// Android's is abstract. Here it is empty, so children are never positioned.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
        /// <summary>
        /// A negative dimension keeps the parent's mode, so wrap-content under Exactly stays
        /// Exactly; Android makes it AtMost. Example: Exactly 1000 with padding 20 and wrap-content
        /// gives Exactly 980 here and AtMost 980 on Android.
        /// </summary>
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
            => childDimension >= 0 ? MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly) : MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasureSpec.GetSize(spec) - padding), MeasureSpec.GetMode(spec));
        /// <summary>
        /// Touches never reach the children. Android hit-tests them and gives the event to the one
        /// under it before the group.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e) => OnInterceptTouchEvent(e) ? OnTouchEvent(e) : base.DispatchTouchEvent(e);

        internal override View FindViewTraversal(int id)
        {
            var own = base.FindViewTraversal(id);
            if (own != null) return own;
            foreach (var c in children.ToList())
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        public override T FindViewWithTag<T>(Java.Lang.Object tag)
        {
            var own = base.FindViewWithTag<T>(tag);
            if (own != null) return own;
            foreach (var c in children.ToList())
            {
                var v = c.FindViewWithTag<T>(tag);
                if (v != null) return v;
            }
            return null;
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; } public View Child { get; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; } public View Child { get; }
        }

        [Register("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source?.Width ?? WrapContent, source?.Height ?? WrapContent) { }
            public LayoutParams(Context c, IAttributeSet attrs) : this(WrapContent, WrapContent) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual int Width { get; set; }
            public virtual int Height { get; set; }
        }

        [Register("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public MarginLayoutParams(MarginLayoutParams source) : this((LayoutParams)source) { }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual int LeftMargin { get; set; }
            public virtual int TopMargin { get; set; }
            public virtual int RightMargin { get; set; }
            public virtual int BottomMargin { get; set; }
            /// <summary>
            /// Start and end always map to left and right, whatever the layout direction.
            /// </summary>
            public virtual int MarginStart { get => LeftMargin; set => LeftMargin = value; }
            public virtual int MarginEnd { get => RightMargin; set => RightMargin = value; }
            public virtual void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public partial class LayoutInflater : Java.Lang.Object
    {
        /// <summary>What a layout id gives when inflated; a host may register its own. Without one, a layout gives an empty FrameLayout (Android's simple list item, a TextView).</summary>
        public static readonly Dictionary<int, Func<Context, View>> Layouts = new Dictionary<int, Func<Context, View>>();

        public LayoutInflater(Context context) { Context = context; }
        protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual Context Context { get; }
        public static LayoutInflater FromContext(Context context) => From(context);
        /// <summary>
        /// A context with no registered inflater gives a new one. Android throws when the context
        /// has none.
        /// </summary>
        public static LayoutInflater From(Context context) => context?.GetSystemService(Android.Content.Context.LayoutInflaterService) as LayoutInflater ?? new LayoutInflater(context);

        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            Func<Context, View> make;
            lock (Layouts) Layouts.TryGetValue(resource, out make);
            var view = make?.Invoke(Context) ?? (resource == Android.Resource.Layout.SimpleListItem1 ? new Android.Widget.TextView(Context) : new Android.Widget.FrameLayout(Context));
            // A view without params gets match-parent width and wrap-content height. On Android a
            // layout inflated with no root keeps its root view's params null.
            view.LayoutParameters ??= new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        public interface IFactory : IJavaObject { View OnCreateView(string name, Context context, IAttributeSet attrs); }
    }

    [Register("android/view/ViewConfiguration", DoNotGenerateAcw = true)]
    public class ViewConfiguration : Java.Lang.Object
    {
        readonly float density;
        ViewConfiguration(Context context) { density = context?.Resources?.DisplayMetrics?.Density ?? 1f; }
        public static ViewConfiguration Get(Context context) => new ViewConfiguration(context);
        /// <summary>How far a touch moves before it is a scroll: 8dp, as on Android.</summary>
        public virtual int ScaledTouchSlop => (int)(8 * density + 0.5f);
    }

    [Register("android/view/TouchDelegate", DoNotGenerateAcw = true)]
    public class TouchDelegate : Java.Lang.Object
    {
        public TouchDelegate(Rect bounds, View delegateView) { Bounds = bounds; DelegateView = delegateView; }
        public Rect Bounds { get; }
        public View DelegateView { get; }
        /// <summary>
        /// Each event is tested alone against the bounds. Android decides at the down and keeps
        /// sending the rest of that gesture to the delegate, even outside the bounds.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => Bounds.Contains((int)e.GetX(), (int)e.GetY()) && DelegateView.DispatchTouchEvent(e);
    }

    [Register("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener>();
        readonly List<IOnPreDrawListener> preDrawListeners = new List<IOnPreDrawListener>();
        public event EventHandler GlobalLayout;
        public event EventHandler<PreDrawEventArgs> PreDraw;
        public event EventHandler ScrollChanged;
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => layoutListeners.Add(listener);
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) => layoutListeners.Remove(victim);

        /// <summary>Tells the listeners of a layout pass, as Android does after laying out the tree.</summary>
        public void DispatchOnGlobalLayout()
        {
            foreach (var l in layoutListeners.ToList()) l.OnGlobalLayout();
            GlobalLayout?.Invoke(this, EventArgs.Empty);
        }

        public bool DispatchOnPreDraw()
        {
            bool proceed = true;
            foreach (var l in preDrawListeners.ToList()) proceed &= l.OnPreDraw();
            var args = new PreDrawEventArgs(true);
            PreDraw?.Invoke(this, args);
            // True here means drawing goes on. Android's returns true when some listener cancelled
            // the draw.
            return proceed && args.Handled;
        }

        public void DispatchOnScrollChanged() => ScrollChanged?.Invoke(this, EventArgs.Empty);

        public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout(); }
        public interface IOnPreDrawListener : IJavaObject { bool OnPreDraw(); }

        public class PreDrawEventArgs : EventArgs
        {
            public PreDrawEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }
    }

    [Register("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        readonly List<Action> changes = new List<Action>();
        Action start, end;
        Android.Animation.Animator.IAnimatorListener listener;
        public ViewPropertyAnimator(View view) { this.view = view; }
        ViewPropertyAnimator Change(Action a) { changes.Add(a); return this; }
        public ViewPropertyAnimator Alpha(float value) => Change(() => view.Alpha = value);
        public ViewPropertyAnimator TranslationX(float value) => Change(() => view.TranslationX = value);
        public ViewPropertyAnimator TranslationY(float value) => Change(() => view.TranslationY = value);
        public ViewPropertyAnimator ScaleX(float value) => Change(() => view.ScaleX = value);
        public ViewPropertyAnimator ScaleY(float value) => Change(() => view.ScaleY = value);
        public ViewPropertyAnimator Rotation(float value) => Change(() => view.Rotation = value);
        public ViewPropertyAnimator X(float value) => Change(() => view.SetX(value));
        public ViewPropertyAnimator Y(float value) => Change(() => view.SetY(value));
        /// <summary>
        /// Duration and interpolator are ignored; Start sets the end values at once.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) => this;
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) => this;
        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener listener) { this.listener = listener; return this; }
        public ViewPropertyAnimator WithEndAction(Action runnable) { end = runnable; return this; }
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { end = runnable.Run; return this; }
        /// <summary>Without a screen the animation ends at once: the values are set and the end action runs.</summary>
        public void Start()
        {
            start?.Invoke();
            // Listeners get null for the animator. Android passes its own animator object.
            listener?.OnAnimationStart(null);
            foreach (var c in changes) c();
            changes.Clear();
            listener?.OnAnimationEnd(null);
            end?.Invoke();
        }
        public void Cancel() => changes.Clear();
    }

    [Register("android/view/ViewOutlineProvider", DoNotGenerateAcw = true)]
    public abstract class ViewOutlineProvider : Java.Lang.Object
    {
        /// <summary>
        /// Both leave the outline unfilled. Android's take it from the background or from the
        /// view's bounds.
        /// </summary>
        public static readonly ViewOutlineProvider Background = new Fixed();
        public static readonly ViewOutlineProvider Bounds = new Fixed();
        public abstract void GetOutline(View view, Outline outline);
        sealed class Fixed : ViewOutlineProvider { public override void GetOutline(View view, Outline outline) { } }
    }

    [Register("android/view/Display", DoNotGenerateAcw = true)]
    public class Display : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at 1080 by 2340, as in the DisplayMetrics here. Android reports the real display.
        /// </summary>
        public virtual void GetSize(Point outSize) { if (outSize != null) { outSize.X = 1080; outSize.Y = 2340; } }
        public virtual SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
        public virtual int Width => 1080;
        public virtual int Height => 2340;
    }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

    [Register("android/view/WindowInsets", DoNotGenerateAcw = true)]
    public sealed class WindowInsets : Java.Lang.Object
    {
    }

    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; EventTime = DownTime = Java.Lang.JavaSystem.CurrentTimeMillis(); }
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, Android.Views.MetaKeyStates metaState) => new MotionEvent(action, x, y) { DownTime = downTime, EventTime = eventTime };
        public static MotionEvent Obtain(MotionEvent other) => new MotionEvent(other.Action, other.x, other.y) { DownTime = other.DownTime, EventTime = other.EventTime };
        public MotionEventActions Action { get; set; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public float GetX() => x;
        public float GetY() => y;
        /// <summary>
        /// One pointer only: the index is ignored, and raw coordinates equal the local ones instead
        /// of the screen's.
        /// </summary>
        public float GetX(int pointerIndex) => x;
        public float GetY(int pointerIndex) => y;
        public float RawX => x;
        public float RawY => y;
        public void Recycle() { }
    }

    [Flags] public enum MetaKeyStates { None = 0, ShiftOn = 1, AltOn = 2, CtrlOn = 4096 }

    [Register("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public virtual KeyEventActions Action { get; }
        public virtual Keycode KeyCode { get; }
        /// <summary>
        /// Always 0, so no event reads as a repeat.
        /// </summary>
        public virtual int RepeatCount => 0;

        public interface ICallback : IJavaObject
        {
            bool OnKeyDown(Keycode keyCode, KeyEvent e);
            bool OnKeyLongPress(Keycode keyCode, KeyEvent e);
            bool OnKeyMultiple(Keycode keyCode, int count, KeyEvent e);
            bool OnKeyUp(Keycode keyCode, KeyEvent e);
        }
    }

    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        readonly Context context;
        View decor;
        public Window(Context context) { this.context = context; }
        public virtual Context Context => context;
        public virtual View DecorView => decor ??= new Android.Widget.FrameLayout(context);
        public virtual WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public virtual IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public virtual Color StatusBarColor { get; set; }
        public virtual Color NavigationBarColor { get; set; }
        public virtual WindowManagerFlags Flags => Attributes.Flags;
        public virtual SoftInput SoftInputMode => Attributes.SoftInputMode;
        public virtual void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        public virtual void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
        public virtual void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        public virtual void SetStatusBarColor(Color color) => StatusBarColor = color;
        public virtual void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;
        public virtual void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;
        public virtual void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public virtual void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
        /// <summary>
        /// Always true and has no effect.
        /// </summary>
        public virtual bool RequestFeature(WindowFeatures featureId) => true;
        public virtual T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);
        /// <summary>
        /// Always null. Android gives the view holding focus in the window.
        /// </summary>
        public virtual View CurrentFocus => null;

        sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
            /// <summary>
            /// Adding only marks the view tree attached; nothing is shown.
            /// </summary>
            public void AddView(View view, ViewGroup.LayoutParams @params) { view.LayoutParameters = @params; view.Attach(true); }
            public void RemoveView(View view) => view.Attach(false);
            public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;
        }
    }

    [Register("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public WindowManagerLayoutParams(int w, int h) : base(w, h) { }
        public virtual WindowManagerFlags Flags { get; set; }
        public virtual SoftInput SoftInputMode { get; set; }
        public virtual GravityFlags Gravity { get; set; }
        public virtual float DimAmount { get; set; }
        public virtual int X { get; set; }
        public virtual int Y { get; set; }
        public virtual WindowManagerTypes Type { get; set; }
        public virtual Format Format { get; set; }
        public virtual int WindowAnimations { get; set; }
    }

    public enum WindowManagerTypes { Application = 2, ApplicationOverlay = 2038, Toast = 2005 }
    public enum Format { Opaque = -1, Transparent = -2, Translucent = -3, Rgba8888 = 1 }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem Add(string title);
        IMenuItem Add(int titleRes);
        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
        ISubMenu AddSubMenu(string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
        void RemoveItem(int id);
        bool HasVisibleItems { get; }
        void SetGroupVisible(int group, bool visible);
    }

    public interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
    }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(string title);
    }

    public interface IContextMenuContextMenuInfo : IJavaObject { }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        string Title { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        bool IsCheckable { get; }
        bool HasSubMenu { get; }
        ISubMenu SubMenu { get; }
        Drawable Icon { get; }
        View ActionView { get; }
        Intent Intent { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(int title);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetActionView(View view);
        IMenuItem SetActionView(int resId);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        IMenuItem SetIntent(Intent intent);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
    }

    public interface IMenuItemOnMenuItemClickListener : IJavaObject { bool OnMenuItemClick(IMenuItem item); }

    /// <summary>A menu kept in memory: items keep what is set on them. An activity's top-bar (options) menu also makes
    /// and keeps, hidden until shown, the item of an id looked up that it lacks (no menu resource gives its items), with
    /// the action view the activity gives such items; a tap on its items goes to the activity.</summary>
    public class Menu : Java.Lang.Object, IContextMenu, ISubMenu
    {
        readonly List<MenuItem> items = new List<MenuItem>();
        readonly Context context;
        readonly Func<View> makeActionView;
        internal readonly Func<IMenuItem, bool> Selected;
        public Menu(Context context) { this.context = context; }
        internal Menu(Context context, Func<View> makeActionView, Func<IMenuItem, bool> selected) : this(context) { this.makeActionView = makeActionView; Selected = selected; }
        public IMenuItem Item { get; internal set; }
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem(context, groupId, itemId, order, title) { Menu = this }; lock (items) items.Add(i); return i; }
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        public IMenuItem Add(int titleRes) => Add(0, 0, 0, context?.GetString(titleRes));
        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => Add(groupId, itemId, order, context?.GetString(titleRes));
        public ISubMenu AddSubMenu(string title) { var item = (MenuItem)Add(title); var sub = new Menu(context) { Item = item }; item.SubMenu = sub; return sub; }
        /// <summary>The app's screens reach the top bar from the threads their loads end on, so the items are kept under a lock.</summary>
        public IMenuItem FindItem(int id)
        {
            lock (items)
            {
                foreach (var i in items)
                {
                    if (i.ItemId == id) return i;
                    var found = i.SubMenu?.FindItem(id);
                    if (found != null) return found;
                }
                return makeActionView == null ? null : Add(0, id, 0, (string)null).SetVisible(false).SetActionView(makeActionView());
            }
        }
        public IMenuItem GetItem(int index) { lock (items) return items[index]; }
        public int Size() { lock (items) return items.Count; }
        public void Clear() { lock (items) items.Clear(); }
        public void RemoveItem(int id) { lock (items) items.RemoveAll(i => i.ItemId == id); }
        public bool HasVisibleItems { get { lock (items) return items.Any(i => i.IsVisible); } }
        public void SetGroupVisible(int group, bool visible) { lock (items) foreach (var i in items.Where(i => i.GroupId == group)) i.SetVisible(visible); }
        /// <summary>
        /// The title is ignored.
        /// </summary>
        public IContextMenu SetHeaderTitle(string title) => this;
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Context context;
        IMenuItemOnMenuItemClickListener clickListener;
        public MenuItem(Context context, int groupId, int itemId, int order, string title) { this.context = context; GroupId = groupId; ItemId = itemId; Order = order; Title = title; }
        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string Title { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted => Title == null ? null : new Java.Lang.String(Title);
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public bool IsCheckable { get; private set; }
        public bool HasSubMenu => SubMenu != null;
        public ISubMenu SubMenu { get; internal set; }
        public Drawable Icon { get; private set; }
        public View ActionView { get; private set; }
        public Intent Intent { get; private set; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetTitle(int title) { Title = context?.GetString(title); return this; }
        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = context?.GetDrawable(iconRes); return this; }
        public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
        public IMenuItem SetActionView(int resId) { ActionView = LayoutInflater.From(context).Inflate(resId, null); return this; }
        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) => this;
        public IMenuItem SetIntent(Intent intent) { Intent = intent; return this; }
        public void SetShowAsAction(ShowAsAction actionEnum) { }
        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener) { clickListener = menuItemClickListener; return this; }
        internal Menu Menu;
        /// <summary>Clicks the item, as a tap on it does: its click listener, else the activity of its top-bar menu.</summary>
        public bool PerformClick() => (clickListener?.OnMenuItemClick(this) ?? false) || (Menu?.Selected?.Invoke(this) ?? false);
    }

    [Register("android/view/MenuInflater", DoNotGenerateAcw = true)]
    public class MenuInflater : Java.Lang.Object
    {
        /// <summary>The items a menu id holds, as (item id, title) pairs; a host may register them.</summary>
        public static readonly Dictionary<int, (int id, string title)[]> Menus = new Dictionary<int, (int, string)[]>();
        public MenuInflater(Context context) { }
        public virtual void Inflate(int menuRes, IMenu menu)
        {
            (int id, string title)[] items;
            lock (Menus) Menus.TryGetValue(menuRes, out items);
            // An unregistered menu id adds nothing, where Android throws for an unknown resource.
            // Every item goes in group 0 at order 0.
            foreach (var (id, title) in items ?? Array.Empty<(int, string)>()) menu.Add(0, id, 0, title);
        }
    }
}

// Stands in for the Android platform: pop-up windows, video view, media controller, pickers and the action menu view
// (Android.Widget). They keep what is set on them and tell their listeners when shown, dismissed or changed; the
// pop-up windows showing are kept (PopupWindow.Showing), and a touch outside one goes to its touch interceptor.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/PopupWindow", DoNotGenerateAcw = true)]
    public partial class PopupWindow : Java.Lang.Object
    {
        /// <summary>The pop-up windows showing, in the order shown.</summary>
        public static readonly List<PopupWindow> Showing = new List<PopupWindow>();
        IOnDismissListener dismissListener;
        View.IOnTouchListener touchInterceptor;
        public PopupWindow() { }
        public PopupWindow(Context context) { }
        public PopupWindow(Context context, IAttributeSet attrs) { }
        public PopupWindow(View contentView) { ContentView = contentView; }
        public PopupWindow(int width, int height) { Width = width; Height = height; }
        public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }
        public PopupWindow(View contentView, int width, int height, bool focusable) { ContentView = contentView; Width = width; Height = height; Focusable = focusable; }
        protected PopupWindow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler DismissEvent;
        public virtual View ContentView { get; set; }
        public virtual int Width { get; set; }
        public virtual int Height { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool OutsideTouchable { get; set; }
        public virtual bool IsShowing { get; private set; }
        public virtual float Elevation { get; set; }
        public virtual int AnimationStyle { get; set; }
        public virtual Drawable BackgroundDrawable { get; private set; }
        public virtual SoftInput SoftInputMode { get; set; }
        public virtual void SetBackgroundDrawable(Drawable background) => BackgroundDrawable = background;
        public virtual void SetOnDismissListener(IOnDismissListener onDismissListener) => dismissListener = onDismissListener;
        public virtual void SetTouchInterceptor(View.IOnTouchListener l) => touchInterceptor = l;
        /// <summary>A touch outside the window: its touch interceptor gets it first, else an outside-touchable window is dismissed.</summary>
        public void TouchOutside()
        {
            if (touchInterceptor?.OnTouch(ContentView, new MotionEvent(MotionEventActions.Outside, 0, 0)) != true && OutsideTouchable)
                Dismiss();
        }
        public virtual void ShowAsDropDown(View anchor) => Show();
        /// <summary>
        /// The anchor, offsets and gravity are ignored in this stub, so nothing is positioned;
        /// Android places the window relative to the anchor or parent.
        /// </summary>
        public virtual void ShowAsDropDown(View anchor, int xoff, int yoff) => Show();
        public virtual void ShowAsDropDown(View anchor, int xoff, int yoff, GravityFlags gravity) => Show();
        public virtual void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => Show();
        public virtual void Update() { }
        public virtual void Update(int width, int height) { Width = width; Height = height; }
        /// <summary>
        /// The x and y arguments are ignored in this stub; Android moves the window to them.
        /// </summary>
        public virtual void Update(int x, int y, int width, int height) { Width = width; Height = height; }
        public virtual void Update(View anchor, int xoff, int yoff, int width, int height) { Width = width; Height = height; }
        /// <summary>
        /// Android returns without showing when already showing or with no content view; this stub
        /// marks the window shown even with a null ContentView.
        /// </summary>
        void Show()
        {
            IsShowing = true;
            ContentView?.Attach(true);
            lock (Showing) if (!Showing.Contains(this)) Showing.Add(this);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Showing) Showing.Remove(this);
            ContentView?.Attach(false);
            dismissListener?.OnDismiss();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public interface IOnDismissListener : IJavaObject { void OnDismiss(); }
    }

    [Register("android/widget/ListPopupWindow", DoNotGenerateAcw = true)]
    public partial class ListPopupWindow : Java.Lang.Object
    {
        AdapterView.IOnItemClickListener itemClickListener;
        public ListPopupWindow(Context context) { }
        public ListPopupWindow(Context context, IAttributeSet attrs) { }
        public ListPopupWindow(Context context, IAttributeSet attrs, int defStyleAttr) { }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public virtual IListAdapter Adapter { get; private set; }
        public virtual View AnchorView { get; set; }
        public virtual int Width { get; set; }
        public virtual int Height { get; set; }
        public virtual int HorizontalOffset { get; set; }
        public virtual int VerticalOffset { get; set; }
        public virtual bool Modal { get; set; }
        public virtual bool IsShowing { get; private set; }
        public virtual int SelectedItemPosition { get; private set; } = -1;
        public virtual Drawable Background { get; private set; }
        public virtual void SetAdapter(IListAdapter adapter) => Adapter = adapter;
        public virtual void SetContentWidth(int width) => Width = width;
        public virtual void SetBackgroundDrawable(Drawable d) => Background = d;
        public virtual void SetSelection(int position) => SelectedItemPosition = position;
        public virtual void SetOnItemClickListener(AdapterView.IOnItemClickListener clickListener) => itemClickListener = clickListener;
        public virtual void SetOnDismissListener(PopupWindow.IOnDismissListener listener) => dismissListener = listener;
        PopupWindow.IOnDismissListener dismissListener;
        /// <summary>
        /// Always null in this stub; Android returns a listener that opens the pop-up when a drag
        /// starts on the source view.
        /// </summary>
        public virtual View.IOnTouchListener CreateDragToOpenListener(View src) => null;
        public virtual void Show() => IsShowing = true;
        public virtual void Dismiss() { if (!IsShowing) return; IsShowing = false; dismissListener?.OnDismiss(); }
        /// <summary>Clicks an item of the list, as a tap on it does.</summary>
        public virtual bool PerformItemClick(int position)
        {
            SelectedItemPosition = position;
            itemClickListener?.OnItemClick(null, null, position, Adapter?.GetItemId(position) ?? position);
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, null, position, Adapter?.GetItemId(position) ?? position));
            return true;
        }
    }

    [Register("android/widget/VideoView", DoNotGenerateAcw = true)]
    public partial class VideoView : SurfaceView
    {
        readonly Android.Media.MediaPlayer player = new Android.Media.MediaPlayer();
        Android.Media.MediaPlayer.IOnPreparedListener preparedListener;
        Android.Media.MediaPlayer.IOnCompletionListener completionListener;
        Android.Media.MediaPlayer.IOnErrorListener errorListener;
        public VideoView(Context context) : base(context) { }
        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public VideoView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler Prepared;
        public event EventHandler Completion;
        public event EventHandler<Android.Media.MediaPlayer.ErrorEventArgs> Error;
        public virtual Android.Net.Uri VideoUri { get; private set; }
        public virtual bool IsPlaying => player.IsPlaying;
        public virtual int CurrentPosition => player.CurrentPosition;
        public virtual int Duration => player.Duration;
        public virtual MediaController MediaController { get; private set; }
        public virtual void SetMediaController(MediaController controller) => MediaController = controller;
        /// <summary>
        /// Prepares synchronously and raises the prepared callbacks before returning in this stub;
        /// Android prepares asynchronously, once the surface is ready.
        /// </summary>
        public virtual void SetVideoURI(Android.Net.Uri uri)
        {
            VideoUri = uri;
            player.Reset();
            player.SetDataSource(Context, uri);
            player.Prepare();
            preparedListener?.OnPrepared(player);
            Prepared?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The headers are dropped in this stub; Android sends them with the request for the video.
        /// </summary>
        public virtual void SetVideoURI(Android.Net.Uri uri, IDictionary<string, string> headers) => SetVideoURI(uri);
        public virtual void SetOnPreparedListener(Android.Media.MediaPlayer.IOnPreparedListener l) => preparedListener = l;
        public virtual void SetOnCompletionListener(Android.Media.MediaPlayer.IOnCompletionListener l) => completionListener = l;
        public virtual void SetOnErrorListener(Android.Media.MediaPlayer.IOnErrorListener l) => errorListener = l;
        public virtual void Start() => player.Start();
        public virtual void Pause() => player.Pause();
        public virtual void Resume() => player.Start();
        public virtual void SeekTo(int msec) => player.SeekTo(msec);
        /// <summary>Ends playback as reaching the end of the video does.</summary>
        public void Complete()
        {
            player.Pause();
            completionListener?.OnCompletion(player);
            Completion?.Invoke(this, EventArgs.Empty);
        }
    }

    [Register("android/widget/MediaController", DoNotGenerateAcw = true)]
    public partial class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context) { }
        public MediaController(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public MediaController(Context context, bool useFastForward) : base(context) { }
        protected MediaController(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual View AnchorView { get; private set; }
        public virtual bool IsShowing { get; private set; }
        public virtual void SetAnchorView(View view) => AnchorView = view;
        public virtual void Show() => IsShowing = true;
        /// <summary>
        /// The timeout is ignored in this stub, so the controller stays shown until Hide; Android
        /// hides it after that many milliseconds.
        /// </summary>
        public virtual void Show(int timeout) => IsShowing = true;
        public virtual void Hide() => IsShowing = false;

    }

    [Register("android/widget/TimePicker", DoNotGenerateAcw = true)]
    public partial class TimePicker : FrameLayout
    {
        int hour, minute;
        IOnTimeChangedListener listener;
        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<TimeChangedEventArgs> TimeChanged;
        public virtual int Hour { get => hour; set { hour = value; Changed(); } }
        public virtual int Minute { get => minute; set { minute = value; Changed(); } }
        /// <summary>
        /// A null value sets the hour to 0 in this stub; Android throws on null.
        /// </summary>
        public virtual Java.Lang.Integer CurrentHour { get => new Java.Lang.Integer(Hour); set => Hour = value?.IntValue() ?? 0; }
        public virtual Java.Lang.Integer CurrentMinute { get => new Java.Lang.Integer(Minute); set => Minute = value?.IntValue() ?? 0; }
        public virtual bool Is24HourView { get; private set; }
        public virtual void SetOnTimeChangedListener(IOnTimeChangedListener onTimeChangedListener) => listener = onTimeChangedListener;
        void Changed()
        {
            listener?.OnTimeChanged(this, hour, minute);
            TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute));
        }

        public interface IOnTimeChangedListener : IJavaObject { void OnTimeChanged(TimePicker view, int hourOfDay, int minute); }

        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; } public int Minute { get; }
        }
    }

    [Register("android/widget/ActionMenuView", DoNotGenerateAcw = true)]
    public partial class ActionMenuView : LinearLayout
    {
        public ActionMenuView(Context context) : base(context) { }
        public ActionMenuView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ActionMenuView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual IMenu Menu => menu ??= new Android.Views.Menu(Context);
        Android.Views.Menu menu;
    }
}

namespace Android.Views
{
    [Register("android/view/SurfaceView", DoNotGenerateAcw = true)]
    public partial class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SurfaceView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

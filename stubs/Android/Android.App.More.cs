// Stands in for the Android platform: dialogs, notifications, pending intents and other parts of android.app (Android.App).
// The dialogs on screen are kept in Dialog.Showing for a host, whose user may press an alert's buttons or rows.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public partial class Dialog : Java.Lang.Object, IDialogInterface, KeyEvent.ICallback
    {
        readonly Context context;
        Window window;
        View content;
        IDialogInterfaceOnShowListener showListener;
        IDialogInterfaceOnDismissListener dismissListener;
        IDialogInterfaceOnCancelListener cancelListener;

        /// <summary>The dialogs on screen, in the order shown; a host may read them.</summary>
        public static readonly List<Dialog> Showing = new List<Dialog>();

        public Dialog(Context context) { this.context = context; }
        /// <summary>
        /// The theme id is ignored; Android builds the dialog's context from that theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }
        protected Dialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : this(context) { Cancelable = cancelable; this.cancelListener = cancelListener; }
        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context Context => context;
        public virtual Window Window => window ??= new Window(context);
        public virtual bool IsShowing { get; private set; }
        public virtual bool Cancelable { get; private set; } = true;
        public virtual bool CanceledOnTouchOutside { get; private set; } = true;
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(context);
        /// <summary>
        /// Always null, where Android returns the focused view of the dialog's window.
        /// </summary>
        public virtual View CurrentFocus => null;

        public event EventHandler ShowEvent;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyMultiple(Keycode keyCode, int count, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual void OnAttachedToWindow() { }
        public virtual void OnDetachedFromWindow() { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }

        bool created;
        public virtual void Create() { if (!created) { created = true; OnCreate(null); } }
        public virtual void Show()
        {
            if (IsShowing) return;
            Create();
            IsShowing = true;
            lock (Showing) Showing.Add(this);
            OnStart();
            showListener?.OnShow(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Does nothing; Android hides the dialog's window without dismissing it.
        /// </summary>
        public virtual void Hide() { }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Showing) Showing.Remove(this);
            OnStop();
            dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The listener and event run at once; Android posts the cancel message to the dialog's
        /// handler, so its listener runs later.
        /// </summary>
        public virtual void Cancel()
        {
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
        public virtual void SetContentView(int layoutResID) => content = LayoutInflater.Inflate(layoutResID, null);
        public virtual void SetContentView(View view) => content = view;
        /// <summary>
        /// The layout params are dropped; Android applies them to the content view.
        /// </summary>
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => content = view;
        public virtual T FindViewById<T>(int id) where T : View => content != null ? content.FindViewById<T>(id) : Window.FindViewById<T>(id);
        public virtual View FindViewById(int id) => FindViewById<View>(id);
        /// <summary>
        /// The title is only stored in Title; Android shows it in the dialog's title area.
        /// </summary>
        public virtual void SetTitle(int titleId) => Title = context?.GetString(titleId);
        public virtual void SetTitle(Java.Lang.ICharSequence title) => Title = title?.ToString();
        public string Title { get; set; }
        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        public virtual void SetOnShowListener(IDialogInterfaceOnShowListener listener) => showListener = listener;
        public virtual void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

        public class DialogKeyEventArgs : EventArgs
        {
            public DialogKeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
    }

    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public partial class AlertDialog : Dialog
    {
        readonly Dictionary<DialogButtonType, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();
        protected AlertDialog(Context context) : base(context) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { }
        public virtual string Message { get; private set; }
        public virtual void SetMessage(Java.Lang.ICharSequence message) => Message = message?.ToString();
        public void SetMessage(string message) => Message = message;
        public virtual void SetView(View view) => SetContentView(view);
        public virtual void SetButton(int whichButton, Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => buttons[(DialogButtonType)whichButton] = (text?.ToString(), handler);
        /// <summary>The buttons, in the order set, with their texts.</summary>
        public IEnumerable<(DialogButtonType Which, string Text)> Buttons => buttons.Select(b => (b.Key, b.Value.text));
        /// <summary>The rows of a list dialog (Builder.SetAdapter), or null.</summary>
        public Android.Widget.IListAdapter ListAdapter { get; private set; }
        EventHandler<DialogClickEventArgs> itemHandler;
        /// <summary>Presses one of the dialog's buttons, as a tap on it does.</summary>
        public void Press(DialogButtonType which)
        {
            if (buttons.TryGetValue(which, out var b)) b.handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
        }
        /// <summary>Taps a row of a list dialog: its handler gets the row's position, then the dialog closes.</summary>
        public void PressItem(int position)
        {
            itemHandler?.Invoke(this, new DialogClickEventArgs(position));
            Dismiss();
        }

        [Register("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            string title, message;
            View view;
            bool cancelable = true;
            Android.Widget.IListAdapter adapter;
            EventHandler<DialogClickEventArgs> itemHandler;
            readonly List<(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)> buttons = new List<(DialogButtonType, string, EventHandler<DialogClickEventArgs>)>();
            public Builder(Context context) { this.context = context; }
            /// <summary>
            /// The theme id is ignored here too, unlike Android's builder, which styles the dialog
            /// with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }
            public virtual Context Context => context;
            public virtual Builder SetTitle(string title) { this.title = title; return this; }
            public virtual Builder SetTitle(int titleId) { title = context?.GetString(titleId); return this; }
            public virtual Builder SetMessage(string message) { this.message = message; return this; }
            public virtual Builder SetMessage(int messageId) { message = context?.GetString(messageId); return this; }
            public virtual Builder SetView(View view) { this.view = view; return this; }
            public virtual Builder SetView(int layoutResId) { view = LayoutInflater.From(context).Inflate(layoutResId, null); return this; }
            public virtual Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            /// <summary>
            /// Icons are ignored; Android's alert shows the icon beside the title.
            /// </summary>
            public virtual Builder SetIcon(int iconId) => this;
            public virtual Builder SetIcon(Android.Graphics.Drawables.Drawable icon) => this;
            public virtual Builder SetAdapter(Android.Widget.IListAdapter adapter, EventHandler<DialogClickEventArgs> handler) { this.adapter = adapter; itemHandler = handler; return this; }
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((DialogButtonType.Positive, text, handler)); return this; }
            public virtual Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => SetPositiveButton(text, (s, e) => listener?.OnClick(s as IDialogInterface, e.Which));
            public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(context?.GetString(textId), handler);
            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((DialogButtonType.Negative, text, handler)); return this; }
            public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(context?.GetString(textId), handler);
            public virtual AlertDialog Create()
            {
                var d = new AlertDialog(context) { Title = title, ListAdapter = adapter, itemHandler = itemHandler };
                d.SetMessage(message);
                if (view != null) d.SetView(view);
                d.SetCancelable(cancelable);
                foreach (var b in buttons) d.SetButton((int)b.which, b.text == null ? null : new Java.Lang.String(b.text), b.handler);
                return d;
            }
            public virtual AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    [Register("android/app/ActionBar", DoNotGenerateAcw = true)]
    public abstract class ActionBar : Java.Lang.Object
    {
        public const int DisplayShowCustom = 16;
        public const int DisplayShowTitle = 8;
        public const int DisplayShowHome = 2;
        public const int DisplayHomeAsUp = 4;
        public virtual int SelectedNavigationIndex { get; private set; }
        /// <summary>
        /// Only the index is stored, in any navigation mode; Android selects that tab or list item.
        /// </summary>
        public virtual void SetSelectedNavigationItem(int position) => SelectedNavigationIndex = position;

        [Register("android/app/ActionBar$LayoutParams", DoNotGenerateAcw = true)]
        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(GravityFlags gravity) : base(WrapContent, MatchParent) { Gravity = gravity; }
            public virtual GravityFlags Gravity { get; set; }
        }
    }

    public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }
    public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }
    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }
    [Flags] public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }
    [Flags] public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, Insistent = 4, OnlyAlertOnce = 8, AutoCancel = 16, NoClear = 32, ForegroundService = 64, GroupSummary = 512 }

    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public partial class Notification : Java.Lang.Object, IParcelable
    {
        public const string CategorySocial = "social";
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";

        public Notification() { }
        public string ChannelId { get; set; }
        public string Category { get; set; }
        public string Group { get; set; }
        public int SmallIconResource { get; set; }
        public NotificationFlags Flags { get; set; }
        public NotificationDefaults Defaults { get; set; }
        public NotificationPriority Priority { get; set; }
        public NotificationVisibility Visibility { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public PendingIntent DeleteIntent { get; set; }
        public Bundle Extras { get; set; } = new Bundle();
        public int Number { get; set; }
        public long When { get; set; }
        public Color Color { get; set; }
        public Action[] Actions { get; set; } = Array.Empty<Action>();
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes nothing, so a Notification passed through a Parcel loses all its fields; Android
        /// writes them.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }

        [Register("android/app/Notification$Action", DoNotGenerateAcw = true)]
        public class Action : Java.Lang.Object
        {
            public Action(int icon, Java.Lang.ICharSequence title, PendingIntent intent) { Icon = icon; Title = title; ActionIntent = intent; }
            public Action(int icon, string title, PendingIntent intent) : this(icon, title == null ? null : new Java.Lang.String(title), intent) { }
            public int Icon { get; }
            public Java.Lang.ICharSequence Title { get; }
            public PendingIntent ActionIntent { get; }
        }

        [Register("android/app/Notification$Style", DoNotGenerateAcw = true)]
        public abstract class Style : Java.Lang.Object { }

        [Register("android/app/Notification$MediaStyle", DoNotGenerateAcw = true)]
        public class MediaStyle : Style
        {
            public virtual MediaStyle SetMediaSession(Android.Media.Session.MediaSession.Token token) => this;
            public virtual MediaStyle SetShowActionsInCompactView(params int[] actions) => this;
        }

        [Register("android/app/Notification$BigTextStyle", DoNotGenerateAcw = true)]
        public class BigTextStyle : Style
        {
            public virtual BigTextStyle BigText(string cs) => this;
        }

        [Register("android/app/Notification$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            public virtual Builder SetContentTitle(string title) { n.Extras.PutString(ExtraTitle, title); return this; }
            public virtual Builder SetContentText(string text) { n.Extras.PutString(ExtraText, text); return this; }
            public virtual Builder SetSmallIcon(int icon) { n.SmallIconResource = icon; return this; }
            /// <summary>
            /// The large icon is dropped, as are SetShowWhen and SetStyle below; Android's builder
            /// keeps all three in the notification.
            /// </summary>
            public virtual Builder SetLargeIcon(Bitmap b) => this;
            public virtual Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public virtual Builder SetAutoCancel(bool autoCancel) { n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel; return this; }
            public virtual Builder SetOngoing(bool ongoing) { n.Flags = ongoing ? n.Flags | NotificationFlags.OngoingEvent : n.Flags & ~NotificationFlags.OngoingEvent; return this; }
            public virtual Builder SetShowWhen(bool show) => this;
            public virtual Builder SetPriority(int pri) { n.Priority = (NotificationPriority)pri; return this; }
            public virtual Builder SetVisibility(NotificationVisibility visibility) { n.Visibility = visibility; return this; }
            public virtual Builder SetCategory(string category) { n.Category = category; return this; }
            public virtual Builder SetStyle(Style style) => this;
            public virtual Builder SetColor(int argb) { n.Color = new Color(argb); return this; }
            public virtual Builder AddAction(Action action) { n.Actions = n.Actions.Append(action).ToArray(); return this; }
            public virtual Builder SetActions(params Action[] actions) { n.Actions = actions; return this; }
            public virtual Builder SetGroup(string groupKey) { n.Group = groupKey; return this; }
            public virtual Notification Build() => n;
        }
    }

    [Register("android/app/NotificationChannel", DoNotGenerateAcw = true)]
    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance) { Id = id; Name = name?.ToString(); Importance = importance; }
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; set; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public NotificationVisibility LockscreenVisibility { get; set; }
        bool showBadge = true;
        /// <summary>
        /// Vibration, lights and sound are ignored; Android stores them on the channel.
        /// </summary>
        public void EnableVibration(bool vibration) { }
        public void EnableLights(bool lights) { }
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) { }
    }

    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        static readonly NotificationManager instance = new NotificationManager();
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        readonly Dictionary<(string, int), Notification> active = new Dictionary<(string, int), Notification>();
        public static NotificationManager FromContext(Context context) => instance;
        internal static NotificationManager Instance => instance;
        public virtual void CreateNotificationChannel(NotificationChannel channel) { lock (channels) channels[channel.Id] = channel; }
        public virtual NotificationChannel GetNotificationChannel(string channelId) { lock (channels) return channels.TryGetValue(channelId, out var c) ? c : null; }
        public virtual void Notify(int id, Notification notification) => Notify(null, id, notification);
        /// <summary>
        /// Posting only records the notification under its tag and id, replacing one with the same
        /// pair; nothing appears on screen, and GetActiveNotifications lists what is recorded.
        /// </summary>
        public virtual void Notify(string tag, int id, Notification notification) { lock (active) active[(tag, id)] = notification; }
        public virtual void Cancel(int id) => Cancel(null, id);
        public virtual void Cancel(string tag, int id) { lock (active) active.Remove((tag, id)); }
        public virtual Android.Service.Notification.StatusBarNotification[] GetActiveNotifications()
        {
            lock (active) return active.Select(kv => new Android.Service.Notification.StatusBarNotification(kv.Key.Item1, kv.Key.Item2, kv.Value)).ToArray();
        }
        /// <summary>
        /// Always Default, whatever the user has set; Android returns the importance the user
        /// allows this app.
        /// </summary>
        public virtual NotificationImportance Importance => NotificationImportance.Default;
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object, IParcelable
    {
        PendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags flags, string kind) { Context = context; RequestCode = requestCode; Intent = intent; Flags = flags; Kind = kind; }
        public Context Context { get; }
        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }
        public string Kind { get; }
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "activity");
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags, Bundle options) => GetActivity(context, requestCode, intent, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "broadcast");
        /// <summary>Sends the intent as its kind says: starts the activity or service, or broadcasts it.</summary>
        public void Send()
        {
            if (Kind == "broadcast") Context?.SendBroadcast(Intent);
            else if (Kind == "service") Context?.StartService(Intent);
            else Context?.StartActivity(Intent);
        }
        /// <summary>
        /// Does nothing, so the intent can still be sent afterwards; after Android's cancel,
        /// sending throws CanceledException.
        /// </summary>
        public void Cancel() { }
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes nothing to the parcel; Android writes the pending intent's token.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
    }

    [Register("android/app/SearchManager", DoNotGenerateAcw = true)]
    public class SearchManager : Java.Lang.Object
    {
        public const string Query = "query";
        /// <summary>No searchable configuration is read from resources: there is none.</summary>
        public virtual SearchableInfo GetSearchableInfo(ComponentName componentName) => null;
    }

    [Register("android/app/SearchableInfo", DoNotGenerateAcw = true)]
    public sealed class SearchableInfo : Java.Lang.Object
    {
    }

    [Register("android/app/KeyguardManager", DoNotGenerateAcw = true)]
    public class KeyguardManager : Java.Lang.Object
    {
        /// <summary>Whether the device has a secure lock screen (it has: a finger is enrolled); a host may set it.</summary>
        public static bool DeviceSecure { get; set; } = true;
        public virtual bool IsKeyguardSecure => DeviceSecure;
        public virtual Intent CreateConfirmDeviceCredentialIntent(Java.Lang.ICharSequence title, Java.Lang.ICharSequence description)
            => DeviceSecure ? new Intent("android.app.action.CONFIRM_DEVICE_CREDENTIAL").PutExtra("android.app.extra.TITLE", title).PutExtra("android.app.extra.DESCRIPTION", description) : null;
        public Intent CreateConfirmDeviceCredentialIntent(string title, string description)
            => CreateConfirmDeviceCredentialIntent(title == null ? null : new Java.Lang.String(title), description == null ? null : new Java.Lang.String(description));
    }

    public enum Importance { Foreground = 100, ForegroundService = 125, Visible = 200, Service = 300, Cached = 400, Gone = 1000 }

    [Register("android/app/ActivityManager", DoNotGenerateAcw = true)]
    public class ActivityManager : Java.Lang.Object
    {
        readonly Context context;
        public ActivityManager(Context context) { this.context = context; }
        /// <summary>This process, the app's own, running in the foreground.</summary>
        public virtual IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { ProcessName = context?.PackageName ?? Application.Context?.PackageName, Pid = System.Environment.ProcessId, Importance = Importance.Foreground },
        };

        [Register("android/app/ActivityManager$RunningAppProcessInfo", DoNotGenerateAcw = true)]
        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public string ProcessName { get; set; }
            public int Pid { get; set; }
            public Importance Importance { get; set; }
        }
    }

    [Register("android/app/DownloadManager", DoNotGenerateAcw = true)]
    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ColumnStatus = "status";
        public const string ColumnLocalUri = "local_uri";
        long next;
        /// <summary>
        /// Only hands out increasing ids starting at 1, and nothing is downloaded; Android starts
        /// the download.
        /// </summary>
        public virtual long Enqueue(Request request) => Interlocked.Increment(ref next);
        /// <summary>
        /// Always null; Android returns a cursor over the matching downloads.
        /// </summary>
        public virtual Android.Database.ICursor InvokeQuery(Query query) => null;
        /// <summary>
        /// Removes nothing and reports 0; Android deletes the downloads and returns how many it
        /// removed.
        /// </summary>
        public virtual int Remove(params long[] ids) => 0;

        [Register("android/app/DownloadManager$Request", DoNotGenerateAcw = true)]
        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri) { Uri = uri; }
            public Android.Net.Uri Uri { get; }
            /// <summary>
            /// These setters only return the request; Android records each setting for the
            /// download.
            /// </summary>
            public virtual Request SetTitle(Java.Lang.ICharSequence title) => this;
            public Request SetTitle(string title) => this;
            public virtual Request SetDescription(Java.Lang.ICharSequence description) => this;
            public Request SetDescription(string description) => this;
            public virtual Request SetNotificationVisibility(DownloadVisibility visibility) => this;
            public virtual Request SetDestinationInExternalPublicDir(string dirType, string subPath) => this;
            public virtual void AllowScanningByMediaScanner() { }
        }

        [Register("android/app/DownloadManager$Query", DoNotGenerateAcw = true)]
        public class Query : Java.Lang.Object
        {
            public virtual Query SetFilterById(params long[] ids) => this;
        }
    }

    public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2, VisibleNotifyOnlyCompletion = 3 }
    public enum DownloadStatus { Pending = 1, Running = 2, Paused = 4, Successful = 8, Failed = 16 }
}

namespace Android.App.Job
{
    [Register("android/app/job/JobService", DoNotGenerateAcw = true)]
    public abstract class JobService : Android.App.Service
    {
        /// <summary>
        /// Android's JobService returns the binder the system uses to start and stop jobs; here it
        /// returns null, so nothing can bind.
        /// </summary>
        public override IBinder OnBind(Intent intent) => null;
    }
}

namespace Android.Service.Notification
{
    [Register("android/service/notification/StatusBarNotification", DoNotGenerateAcw = true)]
    public class StatusBarNotification : Java.Lang.Object
    {
        public StatusBarNotification(string tag, int id, Android.App.Notification notification) { Tag = tag; Id = id; Notification = notification; }
        public virtual string Tag { get; }
        public virtual int Id { get; }
        public virtual Android.App.Notification Notification { get; }
        public virtual string GroupKey => Notification?.Group;
        public virtual string PackageName => Android.App.Application.Context?.PackageName;
    }
}

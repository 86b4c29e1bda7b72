// Stands in for the Android platform: the platform's own resources and permissions (Android.Resource, Android.Manifest),
// content providers (Android.Provider: the media store lists the images and videos of the device's storage),
// shapes, transitions, value animators, async tasks, matrix cursors, and namespaces the app imports
// (Android.Locations, Android.Annotation, Android.Service.Voice).
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android
{
    /// <summary>The platform's own resource ids, each distinct.</summary>
    public sealed partial class Resource
    {
        public static class Animation
        {
            public const int FadeIn = 0x010a0000;
            public const int FadeOut = 0x010a0001;
        }

        public static class Attribute
        {
            public const int Enabled = 0x0101000e;
            public const int StateFocused = 0x0101009c;
            public const int StateChecked = 0x010100a0;
            public const int StateEnabled = 0x0101009e;
            public const int StateActivated = 0x010102fe;
            public const int StateHovered = 0x01010367;
            public const int ActionBarSize = 0x010102eb;
        }

        public static class Color
        {
            public const int Black = 0x0106000c;
            public const int Transparent = 0x0106000d;
            public const int White = 0x0106000b;
        }

        public static class Drawable
        {
            public const int IcDialogAlert = 0x01080027;
            public const int IcMediaNext = 0x01080029;
            public const int IcMediaPause = 0x01080023;
            public const int IcMediaPlay = 0x01080024;
            public const int IcMediaPrevious = 0x0108002a;
        }

        public static class Id
        {
            public const int Home = 0x0102002c;
            public const int Content = 0x01020002;
        }

        public static class Integer
        {
            public const int ConfigLongAnimTime = 0x010e0002;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
        }

        /// <summary>Gives the platform's colours and integers their values in the stand-in resources.</summary>
        internal static void Seed(Dictionary<int, object> values)
        {
            values[Color.Black] = unchecked((int)0xff000000);
            values[Color.Transparent] = 0;
            values[Color.White] = unchecked((int)0xffffffff);
            values[Integer.ConfigLongAnimTime] = 500;
        }
    }

    public static class Manifest
    {
        public static class Permission
        {
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Provider
{
    public interface IOpenableColumns
    {
        public const string DisplayName = "_display_name";
        public const string Size = "_size";
    }

    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        /// <summary>
        /// The device's media: the images and videos in its storage (Environment.ExternalStorageDirectory), each under
        /// content://media/external/file/ID (its id a hash of its path, its bucket its folder), as the content
        /// resolver queries and opens them.
        /// </summary>
        internal static class Store
        {
            static readonly string[] Columns = { "_id", "_display_name", "mime_type", "_size", "duration", "width", "height", "orientation",
                "bucket_id", "bucket_display_name", "date_modified", "_data", "media_type" };

            public static bool Holds(Android.Net.Uri uri) => uri?.Scheme == "content" && uri.Authority == "media";

            static long Hash(string text) => text.Aggregate(1469598103934665603L, (h, c) => (h ^ c) * 1099511628211L) & long.MaxValue;

            static IEnumerable<object[]> Rows()
            {
                var root = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                if (!Directory.Exists(root))
                    yield break;
                foreach (var path in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
                {
                    var mime = Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(System.IO.Path.GetExtension(path).TrimStart('.'));
                    var type = mime?.StartsWith("image/") == true ? 1 : mime?.StartsWith("video/") == true ? 3 : 0;
                    if (type == 0)
                        continue;
                    var info = new FileInfo(path);
                    using var codec = type == 1 ? SkiaSharp.SKCodec.Create(path) : null;
                    var folder = System.IO.Path.GetDirectoryName(path);
                    // Each _id is a hash of the file's path rather than a row number. Duration and
                    // orientation are always 0, and so are a video's width and height, whereas the
                    // real media store reads them from the file.
                    yield return new object[] { Hash(path), info.Name, mime, info.Length, 0L, (long)(codec?.Info.Width ?? 0), (long)(codec?.Info.Height ?? 0), 0,
                        Hash(folder).ToString(), System.IO.Path.GetFileName(folder), new DateTimeOffset(info.LastWriteTimeUtc).ToUnixTimeSeconds(), path, type };
                }
            }

            // The row of a medium's address, null when there is none.
            static object[] RowOf(Android.Net.Uri uri) =>
                long.TryParse(uri.LastPathSegment, out var id) ? Rows().FirstOrDefault(r => (long)r[0] == id) : null;

            /// <summary>The file of a media address, null when there is none.</summary>
            public static string PathOf(Android.Net.Uri uri) => RowOf(uri)?[11] as string;

            public static string TypeOf(Android.Net.Uri uri) => RowOf(uri)?[2] as string;

            /// <summary>
            /// The rows of an address (one medium when it ends with an id), with the media types and bucket the
            /// selection's arguments ask for (media_type=?, bucket_id=?), latest first.
            /// </summary>
            public static Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs)
            {
                projection = projection == null || projection.Length == 0 ? Columns : projection;
                var args = selectionArgs ?? Array.Empty<string>();
                // Only media_type and bucket_id in the selection take effect, matched against the
                // arguments by value; the rest of the selection is ignored, unlike the real
                // provider, which applies the whole SQL selection.
                var types = selection?.Contains("media_type") == true ? args.Where(a => a is "1" or "3").Select(int.Parse).ToList() : null;
                var bucket = selection?.Contains("bucket_id") == true ? args.LastOrDefault() : null;
                var rows = Rows().Where(r => !long.TryParse(uri.LastPathSegment, out var id) || (long)r[0] == id)
                    .Where(r => (types == null || types.Contains((int)r[12])) && (bucket == null || (string)r[8] == bucket))
                    .OrderByDescending(r => (long)r[10]);
                var cursor = new Android.Database.MatrixCursor(projection);
                foreach (var row in rows)
                    cursor.AddRow(projection.Select(c => Array.IndexOf(Columns, c) is var i and >= 0 ? row[i] : null).ToArray());
                return cursor;
            }
        }

        public interface IMediaColumns
        {
            public const string Id = "_id";
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string Size = "_size";
            public const string Data = "_data";
            public const string Duration = "duration";
            public const string Width = "width";
            public const string Height = "height";
        }

        public static class Files
        {
            public static Android.Net.Uri GetContentUri(string volumeName) => Android.Net.Uri.Parse("content://media/" + volumeName + "/file");
        }

        public static class Images
        {
            public static class ImageColumns
            {
                public const string Orientation = "orientation";
            }

            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");

                public static class InterfaceConsts
                {
                    public const string Id = IMediaColumns.Id;
                    public const string DisplayName = IMediaColumns.DisplayName;
                    public const string MimeType = IMediaColumns.MimeType;
                    public const string Size = IMediaColumns.Size;
                }
            }
        }

        public static class Video
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/video/media");
            }
        }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    [Register("android/graphics/drawable/shapes/Shape", DoNotGenerateAcw = true)]
    public abstract class Shape : Java.Lang.Object
    {
        public virtual float Width { get; private set; }
        public virtual float Height { get; private set; }
        public void Resize(float width, float height) { Width = width; Height = height; }
        public abstract void Draw(Canvas canvas, Paint paint);
    }

    [Register("android/graphics/drawable/shapes/RectShape", DoNotGenerateAcw = true)]
    public class RectShape : Shape
    {
        public override void Draw(Canvas canvas, Paint paint) => canvas?.DrawRect(0, 0, Width, Height, paint);
    }

    [Register("android/graphics/drawable/shapes/OvalShape", DoNotGenerateAcw = true)]
    public class OvalShape : RectShape
    {
        /// <summary>
        /// Draws a circle of the smaller side, centred in the shape, unlike Android's OvalShape,
        /// which fills the whole rectangle with an oval.
        /// </summary>
        public override void Draw(Canvas canvas, Paint paint) => canvas?.DrawCircle(Width / 2, Height / 2, Math.Min(Width, Height) / 2, paint);
    }
}

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/ShapeDrawable", DoNotGenerateAcw = true)]
    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable() { }
        public ShapeDrawable(Shapes.Shape s) { Shape = s; }
        public virtual Shapes.Shape Shape { get; set; }
        public virtual Paint Paint { get; } = new Paint();
        public virtual int IntrinsicWidthValue { get; set; } = -1;
        public virtual int IntrinsicHeightValue { get; set; } = -1;
        public override int IntrinsicWidth => IntrinsicWidthValue;
        public override int IntrinsicHeight => IntrinsicHeightValue;
        public virtual void SetIntrinsicWidth(int width) => IntrinsicWidthValue = width;
        public virtual void SetIntrinsicHeight(int height) => IntrinsicHeightValue = height;
        public override void Draw(Canvas canvas)
        {
            // The shape is drawn at the canvas origin, while Android's ShapeDrawable first
            // translates the canvas by the bounds' left and top.
            Shape?.Resize(Bounds.Width(), Bounds.Height());
            Shape?.Draw(canvas, Paint);
        }
    }
}

namespace Android.Transitions
{
    [Register("android/transition/Transition", DoNotGenerateAcw = true)]
    public abstract class Transition : Java.Lang.Object
    {
        public virtual long Duration { get; set; } = -1;
        public virtual Transition SetDuration(long duration) { Duration = duration; return this; }
        public virtual Android.Animation.ITimeInterpolator Interpolator { get; set; }
        public virtual Transition SetInterpolator(Android.Animation.ITimeInterpolator interpolator) { Interpolator = interpolator; return this; }
    }

    [Register("android/transition/TransitionSet", DoNotGenerateAcw = true)]
    public class TransitionSet : Transition
    {
        readonly List<Transition> transitions = new List<Transition>();
        public virtual TransitionOrdering Ordering { get; set; }
        public virtual TransitionSet AddTransition(Transition transition) { transitions.Add(transition); return this; }
    }

    public enum TransitionOrdering { Together = 0, Sequential = 1 }

    [Register("android/transition/AutoTransition", DoNotGenerateAcw = true)]
    public class AutoTransition : TransitionSet { }

    [Register("android/transition/ChangeTransform", DoNotGenerateAcw = true)]
    public class ChangeTransform : Transition { }

    [Register("android/transition/ChangeBounds", DoNotGenerateAcw = true)]
    public class ChangeBounds : Transition { }

    [Register("android/transition/Fade", DoNotGenerateAcw = true)]
    public class Fade : Transition
    {
        public const int In = 1, Out = 2;
        public Fade() { }
        /// <summary>
        /// The fading mode is ignored, so this stub cannot tell In from Out, while Android's Fade
        /// fades only the way it is given.
        /// </summary>
        public Fade(int fadingMode) { }
    }

    /// <summary>Without a screen a transition ends at once: the scene is simply in its new state.</summary>
    public static class TransitionManager
    {
        public static void BeginDelayedTransition(ViewGroup sceneRoot) { }
        public static void BeginDelayedTransition(ViewGroup sceneRoot, Transition transition) { }
    }
}

namespace Android.Animation
{
    [Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public class ValueAnimator : Animator
    {
        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
        object[] values = Array.Empty<object>();
        public ValueAnimator() { }
        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };
        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };
        public virtual Java.Lang.Object AnimatedValue { get; private set; }
        public virtual float AnimatedFraction { get; private set; }
        /// <summary>
        /// RunToEnd never reads RepeatCount or RepeatMode, so nothing repeats here, unlike Android,
        /// which repeats the animation as these ask.
        /// </summary>
        public virtual int RepeatCount { get; set; }
        public virtual ValueAnimatorRepeatMode RepeatMode { get; set; }
        public new virtual ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        public virtual void SetIntValues(params int[] values) => this.values = values.Cast<object>().ToArray();
        public virtual void SetFloatValues(params float[] values) => this.values = values.Cast<object>().ToArray();
        public virtual void AddUpdateListener(IAnimatorUpdateListener listener) => updateListeners.Add(listener);
        public event EventHandler<AnimatorUpdateEventArgs> Update;

        /// <summary>Steps through the first and the last value, telling the update listeners of each.</summary>
        protected override void RunToEnd()
        {
            if (values.Length == 0) return;
            foreach (var (v, f) in values.Length == 1 ? new[] { (values[0], 1f) } : new[] { (values[0], 0f), (values[values.Length - 1], 1f) })
            {
                AnimatedValue = v switch { int i => i, float x => x, _ => null };
                AnimatedFraction = f;
                OnValue(v);
                foreach (var l in updateListeners.ToList()) l.OnAnimationUpdate(this);
                Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
            }
        }

        protected virtual void OnValue(object value) { }

        public interface IAnimatorUpdateListener : IJavaObject { void OnAnimationUpdate(ValueAnimator animation); }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }

    public enum ValueAnimatorRepeatMode { Restart = 1, Reverse = 2 }

    [Register("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
    public sealed class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object target;
        string propertyName;
        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var a = new ObjectAnimator { target = target, propertyName = propertyName };
            a.SetFloatValues(values);
            return a;
        }
        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var a = new ObjectAnimator { target = target, propertyName = propertyName };
            a.SetIntValues(values);
            return a;
        }
        public override void SetTarget(Java.Lang.Object target) => this.target = target;
        public string PropertyName => propertyName;
        public new ObjectAnimator SetDuration(long duration) { Duration = duration; return this; }

        /// <summary>Sets the target's property (e.g. "translationX" sets TranslationX) to each value.</summary>
        protected override void OnValue(object value)
        {
            var p = target?.GetType().GetProperty(char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1));
            if (p != null && p.CanWrite) p.SetValue(target, Convert.ChangeType(value, p.PropertyType));
        }
    }

    [Register("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
    public sealed class AnimatorSet : Animator
    {
        readonly List<Animator> items = new List<Animator>();
        public new AnimatorSet SetDuration(long duration) { Duration = duration; return this; }
        protected override void RunToEnd() { foreach (var a in items) a.Start(); }
    }
}

namespace Android.OS
{
    /// <summary>Runs RunInBackground on the thread pool, then OnPostExecute on the main looper.</summary>
    [Register("android/os/AsyncTask", DoNotGenerateAcw = true)]
    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        protected AsyncTask() { }
        AsyncTaskStatus status = AsyncTaskStatus.Pending;
        public bool IsCancelled { get; private set; }
        protected abstract TResult RunInBackground(params TParams[] @params);
        protected virtual void OnPreExecute() { }
        protected virtual void OnPostExecute(TResult result) { }
        protected virtual void OnCancelled() { }
        /// <summary>
        /// Always returns true and interrupts nothing, while Android returns false when the task
        /// has already finished or been cancelled.
        /// </summary>
        public bool Cancel(bool mayInterruptIfRunning) { IsCancelled = true; return true; }
        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            // A second Execute starts the work again, where Android throws IllegalStateException
            // for a task that is already running or finished.
            status = AsyncTaskStatus.Running;
            OnPreExecute();
            Task.Run(() => RunInBackground(@params)).ContinueWith(t =>
                Looper.MainLooper.Post(() =>
                {
                    status = AsyncTaskStatus.Finished;
                    if (IsCancelled) OnCancelled();
                    else if (t.Status == TaskStatus.RanToCompletion) OnPostExecute(t.Result);
                }));
            return this;
        }
    }

    public enum AsyncTaskStatus { Pending = 0, Running = 1, Finished = 2 }
}

namespace Android.Database
{
    /// <summary>A cursor over rows held in memory.</summary>
    [Register("android/database/MatrixCursor", DoNotGenerateAcw = true)]
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<object[]> rows = new List<object[]>();
        int position = -1;
        public MatrixCursor(string[] columnNames) { columns = columnNames; }
        public MatrixCursor(string[] columnNames, int initialCapacity) : this(columnNames) { }
        /// <summary>
        /// No row is checked against the column count, while Android's MatrixCursor throws
        /// IllegalArgumentException when the lengths differ.
        /// </summary>
        public virtual void AddRow(Java.Lang.Object[] columnValues) => rows.Add(columnValues.Cast<object>().ToArray());
        public virtual void AddRow(IEnumerable<object> columnValues) => rows.Add(columnValues.ToArray());
        public virtual void AddRow(object[] columnValues) => rows.Add(columnValues);
        public string[] GetColumnNames() => columns;
        public virtual RowBuilder NewRow() { var row = new object[columns.Length]; rows.Add(row); return new RowBuilder(this, row); }

        public class RowBuilder : Java.Lang.Object
        {
            readonly MatrixCursor cursor;
            readonly object[] row;
            internal RowBuilder(MatrixCursor cursor, object[] row) { this.cursor = cursor; this.row = row; }
            public virtual RowBuilder Add(string columnName, Java.Lang.Object value) { var i = cursor.GetColumnIndex(columnName); if (i >= 0) row[i] = value; return this; }
            /// <summary>
            /// Fills the first empty slot, so after a null value the next call writes the same
            /// column, and a full row silently drops the value, whereas Android moves on one column
            /// per call and throws once the row is full.
            /// </summary>
            public virtual RowBuilder Add(Java.Lang.Object columnValue) { var i = Array.IndexOf(row, null); if (i >= 0) row[i] = columnValue; return this; }
        }
        public int ColumnCount => columns.Length;
        public int Count => rows.Count;
        public int Position => position;
        public bool IsClosed { get; private set; }
        public bool MoveToFirst() => MoveToPosition(0);
        public bool MoveToNext() => MoveToPosition(position + 1);
        public bool MoveToPosition(int p) { position = Math.Max(-1, Math.Min(rows.Count, p)); return position >= 0 && position < rows.Count; }
        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
        public int GetColumnIndexOrThrow(string columnName) { var i = GetColumnIndex(columnName); if (i < 0) throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist"); return i; }
        object Value(int columnIndex) { var v = rows[position][columnIndex]; return v is Android.OS.JavaObjectWrapper w ? w.Value : v; }
        public string GetString(int columnIndex) => Value(columnIndex)?.ToString();
        public int GetInt(int columnIndex) => Convert.ToInt32(Number(columnIndex));
        public long GetLong(int columnIndex) => Convert.ToInt64(Number(columnIndex));
        object Number(int columnIndex) { var v = Value(columnIndex); return v is Java.Lang.Number n ? n.LongValue() : v ?? 0; }
        public bool IsNull(int columnIndex) => Value(columnIndex) == null;
        public void Close() => IsClosed = true;
    }
}

namespace Android.Locations
{
    [Register("android/location/Location", DoNotGenerateAcw = true)]
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public virtual string Provider { get; }
    }
}

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
    public sealed class TargetApiAttribute : Attribute
    {
        public int Value { get; set; }
    }
}

namespace Android.Service.Voice
{
    [Register("android/service/voice/VoiceInteractionService", DoNotGenerateAcw = true)]
    public class VoiceInteractionService : Android.App.Service
    {
        /// <summary>
        /// Gives null for every intent, while Android's VoiceInteractionService returns its binder
        /// for the voice interaction service action.
        /// </summary>
        public override Android.OS.IBinder OnBind(Intent intent) => null;
    }
}

namespace Android.Service.Media
{
    /// <summary>A service that media browsers connect to: the session token it sets is the one MediaBrowser.Connect hands to browsers.</summary>
    [Register("android/service/media/MediaBrowserService", DoNotGenerateAcw = true)]
    public abstract class MediaBrowserService : Android.App.Service
    {
        Android.Media.Session.MediaSession.Token sessionToken;
        public Android.Media.Session.MediaSession.Token SessionToken
        {
            get => sessionToken;
            set { sessionToken = value; Android.Media.Browse.MediaBrowser.ServiceSessionToken = value; }
        }
        /// <summary>
        /// Gives null for every intent, while Android's MediaBrowserService returns its binder for
        /// the media browser service action.
        /// </summary>
        public override Android.OS.IBinder OnBind(Intent intent) => null;
        public abstract BrowserRoot OnGetRoot(string clientPackageName, int clientUid, Android.OS.Bundle rootHints);
        public abstract void OnLoadChildren(string parentId, Result result);

        [Register("android/service/media/MediaBrowserService$BrowserRoot", DoNotGenerateAcw = true)]
        public class BrowserRoot : Java.Lang.Object
        {
            public BrowserRoot(string rootId, Android.OS.Bundle extras) { RootId = rootId; Extras = extras; }
            public string RootId { get; }
            public Android.OS.Bundle Extras { get; }
        }

        [Register("android/service/media/MediaBrowserService$Result", DoNotGenerateAcw = true)]
        public class Result : Java.Lang.Object
        {
            public Java.Lang.Object Value { get; private set; }
            /// <summary>
            /// A second call overwrites the value, while Android throws IllegalStateException once
            /// a result has been sent.
            /// </summary>
            public void SendResult(Java.Lang.Object result) => Value = result;
        }
    }
}

// Stands in for the Android platform: android.content.res and android.content.pm (Android.Content.Res, Android.Content.PM).
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public partial class Resources : Java.Lang.Object
    {
        /// <summary>Values a host may give to resource ids; an id with none gives its default.</summary>
        public static readonly Dictionary<int, object> Values = new Dictionary<int, object>();
        static Resources system;
        static Resources() => Android.Resource.Seed(Values);

        public Resources() { }
        public static Resources System => system ??= new Resources();

        public virtual DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        public virtual Configuration Configuration { get; } = new Configuration();

        static T Value<T>(int id, T def) { lock (Values) return Values.TryGetValue(id, out var v) && v is T t ? t : def; }

        /// <summary>
        /// An id with no value in Values gives an empty string here, unlike Android, which throws
        /// Resources.NotFoundException for an unknown id.
        /// </summary>
        public virtual string GetString(int id) => Value(id, "");
        public virtual string GetString(int id, params Java.Lang.Object[] formatArgs)
        {
            var format = GetString(id);
            // Only positional %1$s and %1$d specifiers become .NET placeholders, with %2$s
            // becoming {1}; plain %s, %.2f and other Java specifiers stay as text, unlike Android,
            // which formats every Java specifier. A format that still fails comes back
            // unformatted.
            try { return string.Format(global::System.Text.RegularExpressions.Regex.Replace(format, @"%(\d+)\$[sd]", m => "{" + (int.Parse(m.Groups[1].Value) - 1) + "}"), formatArgs ?? global::System.Array.Empty<object>()); }
            catch (FormatException) { return format; }
        }
        public virtual Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(GetString(id));
        /// <summary>
        /// The quantity is ignored and the same string is returned for every count, unlike Android,
        /// which picks the plural form for the quantity.
        /// </summary>
        public virtual string GetQuantityString(int id, int quantity) => GetString(id);
        public virtual string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => GetString(id, formatArgs);
        public virtual string[] GetStringArray(int id) => Value(id, global::System.Array.Empty<string>());
        public virtual int[] GetIntArray(int id) => Value(id, global::System.Array.Empty<int>());
        public virtual Color GetColor(int id) => new Color(Value(id, 0));
        public virtual Color GetColor(int id, Theme theme) => GetColor(id);
        public virtual ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(GetColor(id));
        public virtual ColorStateList GetColorStateList(int id, Theme theme) => GetColorStateList(id);
        // An app's drawable resources are mostly shapes: each is a shape of the resource's colour.
        public virtual Drawable GetDrawable(int id)
        {
            var shape = new GradientDrawable();
            shape.SetColor(GetColor(id).ToArgb());
            return shape;
        }
        public virtual Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        public virtual float GetDimension(int id) => Value(id, 0f);
        /// <summary>
        /// This truncates, so 2.7 gives 2, unlike Android, which rounds to the nearest pixel and
        /// gives at least 1 for a non-zero size.
        /// </summary>
        public virtual int GetDimensionPixelSize(int id) => (int)GetDimension(id);
        public virtual int GetDimensionPixelOffset(int id) => (int)GetDimension(id);
        public virtual int GetInteger(int id) => Value(id, 0);
        public virtual bool GetBoolean(int id) => Value(id, false);
        public virtual int GetIdentifier(string name, string defType, string defPackage) => 0;
        public virtual Theme NewTheme() => new Theme(this);

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed partial class Theme : Java.Lang.Object
        {
            public Theme(Resources resources) { Resources = resources; }
            public Resources Resources { get; }
            /// <summary>
            /// Theme attributes never resolve here, unlike Android, where attributes the theme
            /// defines fill outValue and give true.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
            /// <summary>
            /// Both overloads return an empty TypedArray whatever the attrs, so callers always read
            /// their own default values.
            /// </summary>
            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray();
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray();
            public void ApplyStyle(int resId, bool force) { }
        }
    }

    [Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public partial class Configuration : Java.Lang.Object
    {
        public Configuration() { }
        public Configuration(Configuration o) { if (o != null) { Orientation = o.Orientation; UiMode = o.UiMode; FontScale = o.FontScale; Locale = o.Locale; } }
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public UiMode UiMode { get; set; } = UiMode.NightNo | UiMode.TypeNormal;
        public float FontScale { get; set; } = 1f;
        public int DensityDpi { get; set; } = 420;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2, Square = 3 }

    [Flags]
    public enum UiMode
    {
        TypeMask = 0x0f, TypeUndefined = 0, TypeNormal = 1, TypeDesk = 2, TypeCar = 3, TypeTelevision = 4,
        NightMask = 0x30, NightUndefined = 0, NightNo = 0x10, NightYes = 0x20,
    }

    [Register("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public partial class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors) { States = states; Colors = colors; }
        public int[][] States { get; }
        public int[] Colors { get; }
        public virtual int DefaultColor => Colors != null && Colors.Length > 0 ? Colors[Colors.Length - 1] : 0;
        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });
    }

    [Register("android/content/res/TypedArray", DoNotGenerateAcw = true)]
    public sealed class TypedArray : Java.Lang.Object
    {
        /// <summary>
        /// Every getter returns its default or null, and Length is 0, unlike Android, whose arrays
        /// hold the resolved attribute values.
        /// </summary>
        public int Length() => 0;
        public int IndexCount => 0;
        public bool HasValue(int index) => false;
        public string GetString(int index) => null;
        public Color GetColor(int index, int defValue) => new Color(defValue);
        public Color GetColor(int index, Color defValue) => defValue;
        public ColorStateList GetColorStateList(int index) => null;
        public int GetInt(int index, int defValue) => defValue;
        public int GetInteger(int index, int defValue) => defValue;
        public bool GetBoolean(int index, bool defValue) => defValue;
        public float GetFloat(int index, float defValue) => defValue;
        public float GetDimension(int index, float defValue) => defValue;
        public int GetDimensionPixelSize(int index, int defValue) => defValue;
        public int GetDimensionPixelOffset(int index, int defValue) => defValue;
        public int GetResourceId(int index, int defValue) => defValue;
        public Drawable GetDrawable(int index) => null;
        public int GetIndex(int at) => at;
        public void Recycle() { }
    }

    [Register("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Default = new AssetManager();
        /// <summary>Where the stand-in looks for the app's assets.</summary>
        public static string Root = global::System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
        public global::System.IO.Stream Open(string fileName) => global::System.IO.File.OpenRead(global::System.IO.Path.Combine(Root, fileName));
        public string[] List(string path)
        {
            var dir = global::System.IO.Path.Combine(Root, path ?? "");
            return global::System.IO.Directory.Exists(dir) ? global::System.IO.Directory.GetFileSystemEntries(dir).Select(global::System.IO.Path.GetFileName).ToArray() : global::System.Array.Empty<string>();
        }
    }

    [Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
    public class ApplicationInfo : Java.Lang.Object
    {
        internal static readonly ApplicationInfo Default = new ApplicationInfo();
        public string PackageName { get; set; }
        public PM.ApplicationInfoFlags Flags { get; set; }
        public bool Enabled { get; set; } = true;
        public Android.OS.Bundle MetaData { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum ApplicationInfoFlags { None = 0, Debuggable = 2, System = 1 }

    [Flags]
    public enum PackageInfoFlags { None = 0, MatchAll = 0x00020000, Activities = 1, MetaData = 128, Signatures = 64, SigningCertificates = 0x08000000 }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128,
        ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096, LayoutDirection = 8192,
        FontScale = 0x40000000,
    }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, FullSensor = 10, Locked = 14 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Default = new PackageManager();
        /// <summary>Packages a host says are installed.</summary>
        public static readonly HashSet<string> InstalledPackages = new HashSet<string>();
        public const string FeatureCameraAny = "android.hardware.camera.any";
        /// <summary>Features a host says the device has.</summary>
        public static readonly HashSet<string> SystemFeatures = new HashSet<string>();
        public virtual bool HasSystemFeature(string name) => SystemFeatures.Contains(name);
        readonly Dictionary<string, ComponentEnabledState> componentStates = new Dictionary<string, ComponentEnabledState>();
        public virtual void SetComponentEnabledSetting(ComponentName componentName, ComponentEnabledState newState, ComponentEnableOption flags) { lock (componentStates) componentStates[componentName.FlattenToString()] = newState; }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Android.App.Application.DefaultPackageName && !InstalledPackages.Contains(packageName))
                throw new NameNotFoundException(packageName);
            // Every package reports the same AppVersionName and AppVersionCode, unlike Android,
            // which reports each package's own version.
            return new PackageInfo { PackageName = packageName, VersionName = PackageInfo.AppVersionName, LongVersionCode = PackageInfo.AppVersionCode, VersionCode = (int)PackageInfo.AppVersionCode };
        }
        public virtual PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
        public virtual Intent GetLaunchIntentForPackage(string packageName) => InstalledPackages.Contains(packageName) ? new Intent(Intent.ActionMain).SetPackage(packageName) : null;
        /// <summary>
        /// No activity or service ever matches here, unlike Android, which resolves the intent
        /// against installed components.
        /// </summary>
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();
        public virtual ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => null;
        public virtual ResolveInfo ResolveService(Intent intent, PackageInfoFlags flags) => null;
        /// <summary>
        /// An unknown package still gets an ApplicationInfo, unlike GetPackageInfo above and unlike
        /// Android, which throws NameNotFoundException.
        /// </summary>
        public virtual Res.ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags) => new Res.ApplicationInfo { PackageName = packageName };

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException() { }
            public NameNotFoundException(string name) : base(name) { }
        }
    }

    public enum ComponentEnabledState { Default = 0, Enabled = 1, Disabled = 2, DisabledUser = 3 }
    [Flags] public enum ComponentEnableOption { None = 0, DontKillApp = 1 }

    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public static string AppVersionName = "1.0";
        public static long AppVersionCode = 1;
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public long LongVersionCode { get; set; }
        public Res.ApplicationInfo ApplicationInfo { get; set; }
    }

    [Register("android/content/pm/ResolveInfo", DoNotGenerateAcw = true)]
    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    [Register("android/content/pm/ActivityInfo", DoNotGenerateAcw = true)]
    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
    }
}

// Stands in for the Android platform: android.util (Android.Util).
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string @namespace, string name);
    }

    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A new DisplayMetrics here starts with one phone's fixed values (density 2.625, 1080 by
        /// 2340 pixels). On Android a new one holds zeros until a display fills it.
        /// </summary>
        public float Density { get; set; } = 2.625f;
        public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.D420;
        public float ScaledDensity { get; set; } = 2.625f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2340;
        public float Xdpi { get; set; } = 420f;
    }

    public enum DisplayMetricsDensity { Low = 120, Medium = 160, High = 240, Xhigh = 320, D420 = 420, Xxhigh = 480, Xxxhigh = 640, Default = 160 }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    [Register("android/util/TypedValue", DoNotGenerateAcw = true)]
    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
        public DataType Type { get; set; }
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            // Null metrics fall back to those fixed values, whereas Android throws on null metrics
            // for any unit but px.
            metrics ??= new DisplayMetrics();
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
        /// <summary>
        /// Gives data back unchanged. Android decodes the packed complex value and scales it to
        /// pixels.
        /// </summary>
        public static int ComplexToDimensionPixelSize(int data, DisplayMetrics metrics) => data;
    }

    public enum DataType { Null = 0, Reference = 1, String = 3, Float = 4, Dimension = 5, IntDec = 16, IntColorArgb8 = 28 }

    public static class Log
    {
        static int Write(string level, string tag, string msg, Java.Lang.Throwable tr = null)
        {
            Console.Error.WriteLine($"{level}/{tag}: {msg}{(tr != null ? "\n" + tr : "")}");
            return 0;
        }
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Error(string tag, string msg, Java.Lang.Throwable tr) => Write("E", tag, msg, tr);
        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
    }

    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException() { }
        public AndroidException(string name) : base(name) { }
    }

    [Register("android/util/SparseArray", DoNotGenerateAcw = true)]
    public class SparseArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, Java.Lang.Object> map = new SortedDictionary<int, Java.Lang.Object>();
        public virtual Java.Lang.Object Get(int key) => map.TryGetValue(key, out var v) ? v : null;
        public virtual void Put(int key, Java.Lang.Object value) => map[key] = value;
        public virtual void Remove(int key) => map.Remove(key);
        public virtual int Size() => map.Count;
        public virtual void Clear() => map.Clear();
        public virtual int KeyAt(int index) => map.Keys.ElementAt(index);
        public virtual Java.Lang.Object ValueAt(int index) => map.Values.ElementAt(index);
    }

    [Register("android/util/SparseBooleanArray", DoNotGenerateAcw = true)]
    public class SparseBooleanArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, bool> map = new SortedDictionary<int, bool>();
        public virtual bool Get(int key) => map.TryGetValue(key, out var v) && v;
        public virtual bool Get(int key, bool valueIfKeyNotFound) => map.TryGetValue(key, out var v) ? v : valueIfKeyNotFound;
        public virtual void Put(int key, bool value) => map[key] = value;
        public virtual void Delete(int key) => map.Remove(key);
        public virtual int Size() => map.Count;
        public virtual int KeyAt(int index) => map.Keys.ElementAt(index);
        public virtual bool ValueAt(int index) => map.Values.ElementAt(index);
        public virtual void Clear() => map.Clear();
    }

    public static class StateSet
    {
        public static readonly int[] WildCard = Array.Empty<int>();
    }

    public static class Base64
    {
        public static byte[] Decode(string str, Base64Flags flags) => Convert.FromBase64String(Normalize(str, flags));
        public static byte[] Decode(byte[] input, Base64Flags flags) => Decode(System.Text.Encoding.ASCII.GetString(input), flags);
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input);
            if (flags.HasFlag(Base64Flags.UrlSafe)) s = s.Replace('+', '-').Replace('/', '_');
            if (flags.HasFlag(Base64Flags.NoPadding)) s = s.TrimEnd('=');
            // Crlf is ignored here, so lines always end with "\n". Android ends them with "\r\n"
            // under that flag.
            if (!flags.HasFlag(Base64Flags.NoWrap)) s = string.Join("\n", Enumerable.Range(0, (s.Length + 75) / 76).Select(i => s.Substring(i * 76, Math.Min(76, s.Length - i * 76)))) + "\n";
            return s;
        }
        public static byte[] Encode(byte[] input, Base64Flags flags) => System.Text.Encoding.ASCII.GetBytes(EncodeToString(input, flags));
        static string Normalize(string s, Base64Flags flags)
        {
            s = new string(s.Where(c => !char.IsWhiteSpace(c)).ToArray()).Replace('-', '+').Replace('_', '/');
            return s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
        }
    }

    [Flags] public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8, NoClose = 16 }
}

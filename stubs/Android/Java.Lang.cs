// Stands in for the Android platform: java.lang as Xamarin.Android binds it (Java.Lang).
using System.Collections;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IDisposable
    {
        IntPtr handle;
        readonly bool ownsJavaObject;

        /// <summary>A new object: its Java side (a handle in the stand-in's Java world) is made when its handle is first asked for.</summary>
        public Object()
        {
            ownsJavaObject = true;
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero && ownsJavaObject)
                {
                    var h = JNIEnv.AllocPeer(this, JNIEnv.ClassNameOf(GetType()));
                    if (Interlocked.CompareExchange(ref handle, h, IntPtr.Zero) != IntPtr.Zero)
                        JNIEnv.Forget(h);
                }
                return handle;
            }
        }

        public virtual Java.Interop.JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass(JNIEnv.ClassNameOf(GetType()));
        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            if (value != IntPtr.Zero && JNIEnv.PeerOf(value) == null)
                JNIEnv.Bind(value, this);
        }

        /// <summary>
        /// Gives a new wrapper on every read, so two reads are never the same reference, unlike
        /// Java's getClass.
        /// </summary>
        public Class Class => new Class(GetType());

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)GetObject(handle, transfer, typeof(T));

        public static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type = null)
        {
            if (handle == IntPtr.Zero)
                return null;
            type ??= typeof(Object);
            var peer = JNIEnv.PeerOf(handle);
            if (peer != null && type.IsInstanceOfType(peer))
                return peer;
            var v = JNIEnv.Resolve(handle);
            if (v is string s && type.IsAssignableFrom(typeof(Java.Lang.String)))
                return new Java.Lang.String(s);
            var make = type;
            if (type.IsInterface || type.IsAbstract)
                make = type.Assembly.GetType(type.FullName + "Invoker") ?? (type.IsInterface ? typeof(Object) : type);
            var ctor = make.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (ctor == null || !type.IsAssignableFrom(make))
                return null;
            return (IJavaObject)ctor.Invoke(new object[] { handle, transfer });
        }

        public virtual int JavaHashCode() => base.GetHashCode();
        public override int GetHashCode() => JavaHashCode();
        public override string ToString() => base.ToString();
        public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);
        public override bool Equals(object obj) => obj is Object o ? Equals(o) : false;

        public void Dispose()
        {
            Dispose(true);
            JNIEnv.Forget(handle);
            handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new Long(value);
        public static implicit operator Object(float value) => new Float(value);
        public static implicit operator Object(double value) => new Double(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(Object[] value) => value == null ? null : new Android.OS.JavaObjectWrapper(value);
        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator int(Object value) => ((Number)value).IntValue();
        public static explicit operator long(Object value) => ((Number)value).LongValue();
        public static explicit operator float(Object value) => ((Number)value).FloatValue();
        public static explicit operator double(Object value) => ((Number)value).DoubleValue();
        public static explicit operator string(Object value) => value?.ToString();
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    [Register("java/lang/Runnable", DoNotGenerateAcw = true)]
    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable() { }
        public Runnable(Action handler) { action = handler; }
        public virtual void Run() => action?.Invoke();
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence, IComparable
    {
        readonly string value;
        public String() : this("") { }
        public String(string value) { this.value = value ?? ""; }
        public String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { value = JNIEnv.Resolve(handle) as string ?? ""; }
        public char CharAt(int index) => value[index];
        public int Length() => value.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));
        public override string ToString() => value;
        public override bool Equals(Object obj) => obj is String s && s.value == value;
        public override int JavaHashCode() => value.GetHashCode();
        public int CompareTo(object obj) => string.CompareOrdinal(value, obj?.ToString());
        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public abstract class Number : Object
    {
        protected Number() { }
        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract int IntValue();
        public abstract long LongValue();
        public abstract float FloatValue();
        public abstract double DoubleValue();
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Number, IComparable
    {
        readonly int value;
        public const int MaxValue = int.MaxValue;
        public const int MinValue = int.MinValue;
        public Integer(int value) { this.value = value; }
        public override int IntValue() => value;
        public override long LongValue() => value;
        public override float FloatValue() => value;
        public override double DoubleValue() => value;
        /// <summary>
        /// Gives a new object on every call, while Java returns shared instances for small values,
        /// so two results are never the same reference here.
        /// </summary>
        public static Integer ValueOf(int i) => new Integer(i);
        public static Class Type => new Class(typeof(int));
        public override string ToString() => value.ToString();
        public override bool Equals(Object obj) => obj is Integer i && i.value == value;
        public override int JavaHashCode() => value;
        public int CompareTo(object obj) => value.CompareTo(((Integer)obj).value);
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Number
    {
        readonly long value;
        public Long(long value) { this.value = value; }
        public override int IntValue() => (int)value;
        public override long LongValue() => value;
        public override float FloatValue() => value;
        public override double DoubleValue() => value;
        public static Long ValueOf(long l) => new Long(l);
        public override string ToString() => value.ToString();
        public override bool Equals(Object obj) => obj is Long l && l.value == value;
        public override int JavaHashCode() => value.GetHashCode();
    }

    [Register("java/lang/Float", DoNotGenerateAcw = true)]
    public sealed class Float : Number
    {
        readonly float value;
        public Float(float value) { this.value = value; }
        public Float(double value) { this.value = (float)value; }
        public override int IntValue() => (int)value;
        public override long LongValue() => (long)value;
        public override float FloatValue() => value;
        public override double DoubleValue() => value;
        public static Float ValueOf(float f) => new Float(f);
        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(Object obj) => obj is Float f && f.value == value;
        public override int JavaHashCode() => value.GetHashCode();
    }

    [Register("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Number
    {
        readonly double value;
        public Double(double value) { this.value = value; }
        public override int IntValue() => (int)value;
        public override long LongValue() => (long)value;
        public override float FloatValue() => (float)value;
        public override double DoubleValue() => value;
        public static Double ValueOf(double d) => new Double(d);
        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(Object obj) => obj is Double d && d.value == value;
        public override int JavaHashCode() => value.GetHashCode();
    }

    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        readonly bool value;
        public static readonly Boolean True = new Boolean(true);
        public static readonly Boolean False = new Boolean(false);
        public Boolean(bool value) { this.value = value; }
        public bool BooleanValue() => value;
        /// <summary>
        /// Builds a new object instead of returning True or False as Java does, so two results are
        /// never the same reference.
        /// </summary>
        public static Boolean ValueOf(bool b) => new Boolean(b);
        public override string ToString() => value ? "true" : "false";
        public override bool Equals(Object obj) => obj is Boolean b && b.value == value;
        public override int JavaHashCode() => value ? 1231 : 1237;
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        readonly Type type;
        public Class(Type type) { this.type = type; }
        public string Name => JNIEnv.ClassNameOf(type)?.Replace('/', '.');
        public static Class FromType(Type type) => new Class(type);
        internal Type ManagedType => type;
        public override string ToString() => "class " + Name;
        internal bool Is(object o) => o != null && type.IsInstanceOfType(o);
        /// <summary>
        /// These four lookups return a member for any name without checking that it exists, where
        /// Java throws NoSuchFieldException or NoSuchMethodException.
        /// </summary>
        public Java.Lang.Reflect.Field GetDeclaredField(string name) => new Java.Lang.Reflect.Field(name);
        public Java.Lang.Reflect.Field GetField(string name) => new Java.Lang.Reflect.Field(name);
        public Java.Lang.Reflect.Method GetMethod(string name, params Class[] parameterTypes) => new Java.Lang.Reflect.Method(name);
        public Java.Lang.Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes) => new Java.Lang.Reflect.Method(name);
        public ClassLoader ClassLoader => new ClassLoader();
    }

    [Register("java/lang/ClassLoader", DoNotGenerateAcw = true)]
    public class ClassLoader : Object
    {
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object, IComparable
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// When there is no record for the handle, Name gives null and Ordinal gives 0; a Java enum
        /// constant always has both.
        /// </summary>
        public string Name() => JNIEnv.Get(Handle)?.Fields.GetValueOrDefault("Name") as string;
        public int Ordinal() => JNIEnv.Get(Handle)?.Fields.GetValueOrDefault("Ordinal") is int i ? i : 0;
        public int CompareTo(object obj) => Ordinal().CompareTo((obj as Enum)?.Ordinal() ?? 0);
        public override string ToString() => Name();
        public override bool Equals(Object obj) => obj is Enum e && e.Handle == Handle;
        public override int JavaHashCode() => Handle.GetHashCode();
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        IntPtr handle;
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, Throwable cause) : base(message, cause) { }
        /// <summary>
        /// Takes the cause's Message as its own; Java uses the cause's toString, which puts the
        /// class name first.
        /// </summary>
        public Throwable(Throwable cause) : base(cause?.Message, cause) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; if (handle != IntPtr.Zero) JNIEnv.Bind(handle, this); }
        public IntPtr Handle { get { if (handle == IntPtr.Zero) handle = JNIEnv.AllocPeer(this, JNIEnv.ClassNameOf(GetType())); return handle; } }
        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e.Message);
        public void Dispose() { }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(Throwable cause) : base(cause) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Throwable cause) : base(message, cause) { }
        public RuntimeException(Throwable cause) : base(cause) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
        public IllegalArgumentException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/Thread", DoNotGenerateAcw = true)]
    public class Thread : Object, IRunnable
    {
        readonly Action action;
        readonly IRunnable runnable;
        public Thread() { }
        public Thread(Action action) { this.action = action; }
        public Thread(IRunnable runnable) { this.runnable = runnable; }
        public virtual void Run() { if (runnable != null) runnable.Run(); else action?.Invoke(); }
        /// <summary>
        /// Always runs on a background thread, so it never keeps the process alive; a Java thread
        /// takes its daemon status from the thread that created it.
        /// </summary>
        public virtual void Start() => new System.Threading.Thread(Run) { IsBackground = true }.Start();
        public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);
        public virtual string Name { get; set; }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        /// <summary>
        /// Null for every key, where Java answers standard keys such as line.separator.
        /// </summary>
        public static string GetProperty(string key) => null;
    }
}

namespace Java.Interop
{
    public sealed class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType) { JniPeerTypeName = jniPeerTypeName; ManagedPeerType = managedPeerType; }
        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportFieldAttribute : Attribute
    {
        public ExportFieldAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

}

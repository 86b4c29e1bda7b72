// Stands in for the Android platform: the Xamarin.Android runtime (Android.Runtime), with a small
// in-process Java world behind JNIEnv: handles name objects, a setter keeps its value and the
// matching getter hands it back, a method with nothing of its own to compute returns its default.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; set; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] sbyte b;
        [FieldOffset(0)] char c;
        [FieldOffset(0)] short s;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] internal IntPtr l;

        public static JValue Zero = new JValue(IntPtr.Zero);
        public JValue(bool value) : this() { z = value; }
        public JValue(sbyte value) : this() { b = value; }
        public JValue(char value) : this() { c = value; }
        public JValue(short value) : this() { s = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }

        internal object As(char type)
        {
            switch (type)
            {
                case 'Z': return z;
                case 'B': return b;
                case 'C': return c;
                case 'S': return s;
                case 'I': return i;
                case 'J': return j;
                case 'F': return f;
                case 'D': return d;
                default: return JNIEnv.Resolve(l);
            }
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged. Xamarin.Android wraps it so that an exception thrown in
        /// managed code is handed to the Java side.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>A Java-side object of the stand-in world: its class, its fields and, for a string or an array, its value.</summary>
    internal sealed class JavaInstance
    {
        public string ClassName;
        public object Value;
        public WeakReference<IJavaObject> Peer;
        public readonly ConcurrentDictionary<string, object> Fields = new ConcurrentDictionary<string, object>();
        public readonly List<JavaInstance> Constants = new List<JavaInstance>();
    }

    internal sealed class JavaMember
    {
        public IntPtr Class;
        public string Name;
        public string Signature;
        public bool IsStatic;
    }

    public static class JNIEnv
    {
        static long next = 0x1000;
        static readonly ConcurrentDictionary<IntPtr, JavaInstance> instances = new ConcurrentDictionary<IntPtr, JavaInstance>();
        static readonly ConcurrentDictionary<IntPtr, JavaMember> members = new ConcurrentDictionary<IntPtr, JavaMember>();
        static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr>();

        /// <summary>
        /// Always zero here. In Xamarin.Android this is the calling thread's JNIEnv pointer.
        /// </summary>
        public static IntPtr Handle => IntPtr.Zero;

        static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref next));

        internal static IntPtr Add(JavaInstance instance)
        {
            var h = NewHandle();
            instances[h] = instance;
            return h;
        }

        internal static IntPtr AllocPeer(IJavaObject peer, string className)
        {
            return Add(new JavaInstance { ClassName = className, Peer = new WeakReference<IJavaObject>(peer) });
        }

        internal static void Bind(IntPtr handle, IJavaObject peer)
        {
            if (handle == IntPtr.Zero)
                return;
            var inst = instances.GetOrAdd(handle, _ => new JavaInstance { ClassName = ClassNameOf(peer.GetType()) });
            inst.Peer = new WeakReference<IJavaObject>(peer);
        }

        internal static void Forget(IntPtr handle) { if (handle != IntPtr.Zero) instances.TryRemove(handle, out _); }

        internal static JavaInstance Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            instances.TryGetValue(handle, out var inst);
            return inst;
        }

        internal static IJavaObject PeerOf(IntPtr handle)
        {
            var inst = Get(handle);
            if (inst?.Peer != null && inst.Peer.TryGetTarget(out var peer))
                return peer;
            return null;
        }

        /// <summary>What a handle stands for: its managed peer, its value, or the Java-side instance.</summary>
        internal static object Resolve(IntPtr handle)
        {
            var inst = Get(handle);
            if (inst == null)
                return null;
            if (inst.Peer != null && inst.Peer.TryGetTarget(out var peer))
                return peer;
            return inst.Value ?? inst;
        }

        internal static IntPtr ToHandle(object value)
        {
            switch (value)
            {
                case null: return IntPtr.Zero;
                case IJavaObject jo: return jo.Handle;
                case JavaInstance inst:
                    foreach (var kv in instances)
                        if (ReferenceEquals(kv.Value, inst))
                            return kv.Key;
                    return Add(inst);
                default: return Add(new JavaInstance { ClassName = value is string ? "java/lang/String" : "[", Value = value });
            }
        }

        internal static string ClassNameOf(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var reg = t.GetCustomAttribute<RegisterAttribute>(false);
                if (reg != null)
                    return reg.Name;
            }
            return type.FullName?.Replace('.', '/');
        }

        // Classes and members
        public static IntPtr FindClass(string classname)
        {
            // Any name gives a class, created on first request and returned as the same handle
            // after that. JNI's FindClass instead fails with a class-not-found error when no such
            // class exists.
            return classes.GetOrAdd(classname.Replace('.', '/'), n => Add(new JavaInstance { ClassName = n }));
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        public static IntPtr FindClass(Type type) => FindClass(ClassNameOf(type));

        static IntPtr Member(IntPtr kls, string name, string sig, bool isStatic)
        {
            var h = NewHandle();
            members[h] = new JavaMember { Class = kls, Name = name, Signature = sig, IsStatic = isStatic };
            return h;
        }

        /// <summary>
        /// Every call makes a fresh id, even for the same class, name and signature, and no lookup
        /// can fail. JNI returns a stable id and raises NoSuchMethodError or NoSuchFieldError for
        /// an unknown member.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature, false);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature, true);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => Member(kls, name, signature, false);
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => Member(kls, name, signature, true);

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            var inst = Get(jobject);
            return inst == null ? IntPtr.Zero : FindClass(inst.ClassName ?? "java/lang/Object");
        }

        public static string GetClassNameFromInstance(IntPtr jobject) => Get(jobject)?.ClassName?.Replace('/', '.');

        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            var inst = Get(jobject);
            var kls = Get(jclass)?.ClassName;
            if (inst == null || kls == null)
                return false;
            if (inst.ClassName == kls || kls == "java/lang/Object")
                return true;
            // Beyond the class's own name and java/lang/Object, only the Register names on the
            // managed peer's base types and interfaces count. So an instance without a live peer
            // is never an instance of a superclass, whereas JNI walks the Java class hierarchy.
            var peer = PeerOf(jobject);
            if (peer == null)
                return false;
            var type = peer.GetType();
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetCustomAttribute<RegisterAttribute>(false)?.Name == kls)
                    return true;
            return type.GetInterfaces().Any(i => i.GetCustomAttribute<RegisterAttribute>(false)?.Name == kls);
        }

        // References
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        /// <summary>
        /// NewGlobalRef hands back the same handle and this call frees nothing. In JNI a global
        /// reference is a distinct handle that lives until it is deleted.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr jobject) { }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            var inst = Get(jobject);
            // Only a string or array handle without a peer is dropped, and every other handle
            // keeps resolving after deletion. In JNI a deleted local reference is invalid.
            if (inst != null && inst.Peer == null && inst.Value != null)
                Forget(jobject);
        }

        public static void DeleteRef(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(handle);
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        // Creation
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
            => Add(new JavaInstance { ClassName = ClassNameOf(type) });
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
            => Add(new JavaInstance { ClassName = ClassNameOf(type) });
        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
            => Add(new JavaInstance { ClassName = Get(jclass)?.ClassName });
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
            => Add(new JavaInstance { ClassName = Get(jclass)?.ClassName });
        /// <summary>
        /// Does nothing, and the StartCreateInstance overloads above ignore the constructor and its
        /// arguments. So no Java constructor logic runs, whereas under JNI the constructor
        /// executes.
        /// </summary>
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
        public static IntPtr CreateInstance(Type type, string signature, params JValue[] constructorParameters) => StartCreateInstance(type, signature, constructorParameters);

        // Calls: a one-argument "setX" keeps its value in the object's field X, "getX"/"isX"/"x" hands it back.
        static string[] ParameterTypes(string sig)
        {
            var list = new List<string>();
            int i = sig.IndexOf('(') + 1;
            while (i > 0 && i < sig.Length && sig[i] != ')')
            {
                int start = i;
                while (sig[i] == '[') i++;
                if (sig[i] == 'L') i = sig.IndexOf(';', i);
                i++;
                list.Add(sig.Substring(start, i - start));
            }
            return list.ToArray();
        }

        static unsafe object Invoke(IntPtr target, IntPtr methodId, JValue* args)
        {
            if (!members.TryGetValue(methodId, out var m))
                return null;
            var owner = m.IsStatic ? Get(m.Class) : Get(target);
            if (owner == null)
                return null;
            var ptypes = ParameterTypes(m.Signature ?? "()V");
            string name = m.Name;
            if (ptypes.Length == 1 && name.Length > 3 && name.StartsWith("set") && char.IsUpper(name[3]))
            {
                owner.Fields[name.Substring(3)] = args == null ? null : args[0].As(ptypes[0][0]);
                return null;
            }
            if (ptypes.Length == 0)
            {
                string key = name.StartsWith("get") && name.Length > 3 ? name.Substring(3)
                    : name.StartsWith("is") && name.Length > 2 && char.IsUpper(name[2]) ? name.Substring(2)
                    : char.ToUpperInvariant(name[0]) + name.Substring(1);
                if (owner.Fields.TryGetValue(key, out var v))
                    return v;
                if (m.IsStatic && name == "values")
                    return Constants(owner).ToArray<object>();
            }
            // An unknown name gives null, which CallStaticObjectMethod turns into a zero handle.
            // Java's Enum.valueOf throws IllegalArgumentException instead.
            if (m.IsStatic && name == "valueOf" && ptypes.Length == 1 && args != null)
                return Constants(owner).FirstOrDefault(c => Equals(c.Fields.GetValueOrDefault("Name"), Resolve(args[0].l) as string));
            return null;
        }

        static unsafe object Invoke(IntPtr target, IntPtr methodId, JValue[] args)
        {
            if (args == null || args.Length == 0)
                return Invoke(target, methodId, (JValue*)null);
            fixed (JValue* p = args)
                return Invoke(target, methodId, p);
        }

        /// <summary>The constants of a Java enum class: each static field of its own type that its binding names.</summary>
        static List<JavaInstance> Constants(JavaInstance kls)
        {
            lock (kls.Constants)
            {
                if (kls.Constants.Count == 0)
                {
                    var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
                        .FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == kls.ClassName);
                    if (type != null)
                        foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == type))
                            Constant(kls, p.Name);
                }
                return kls.Constants.ToList();
            }
        }

        static JavaInstance Constant(JavaInstance kls, string name)
        {
            lock (kls.Constants)
            {
                var c = kls.Constants.FirstOrDefault(x => Equals(x.Fields.GetValueOrDefault("Name"), name));
                if (c == null)
                {
                    c = new JavaInstance { ClassName = kls.ClassName };
                    c.Fields["Name"] = name;
                    // Ordinals follow the order in which constants are first created, either by
                    // GetStaticObjectField or by values, and .NET does not guarantee the
                    // reflection order values uses. So ordinals need not match Java's declaration
                    // order; for example, reading a class's second constant first gives it ordinal
                    // 0.
                    c.Fields["Ordinal"] = kls.Constants.Count;
                    kls.Constants.Add(c);
                }
                return c;
            }
        }

        static T As<T>(object v) => v is T t ? t : default;
        static IntPtr AsHandle(object v) => v is JavaInstance inst ? ToHandle(inst) : ToHandle(v);

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Invoke(jobject, jmethod, (JValue*)null);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Invoke(jobject, jmethod, parms);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Invoke(jobject, jmethod, parms);
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => AsHandle(Invoke(jobject, jmethod, (JValue*)null));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => AsHandle(Invoke(jobject, jmethod, parms));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => AsHandle(Invoke(jobject, jmethod, parms));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => As<int>(Invoke(jobject, jmethod, (JValue*)null));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => As<int>(Invoke(jobject, jmethod, parms));
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => As<int>(Invoke(jobject, jmethod, parms));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => As<bool>(Invoke(jobject, jmethod, (JValue*)null));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => As<bool>(Invoke(jobject, jmethod, parms));
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => As<bool>(Invoke(jobject, jmethod, parms));
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Invoke(jclass, jmethod, (JValue*)null);
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Invoke(jclass, jmethod, parms);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Invoke(jclass, jmethod, parms);
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => AsHandle(Invoke(jclass, jmethod, (JValue*)null));
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => AsHandle(Invoke(jclass, jmethod, parms));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => AsHandle(Invoke(jclass, jmethod, parms));
        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod) => As<int>(Invoke(jclass, jmethod, (JValue*)null));
        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => As<int>(Invoke(jclass, jmethod, parms));
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => As<int>(Invoke(jclass, jmethod, parms));

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            var kls = Get(jclass);
            if (kls == null || !members.TryGetValue(jfieldID, out var m))
                return IntPtr.Zero;
            // Any static object field of any class yields a constant of that class named after the
            // field. JNI instead returns the value stored in the field.
            return ToHandle(Constant(kls, m.Name));
        }

        // Fields: kept among the object's Java-side fields, under "field:" and the field's name.
        static void SetFieldValue(IntPtr jobject, IntPtr jfieldID, object value)
        {
            if (members.TryGetValue(jfieldID, out var m) && Get(jobject) is JavaInstance inst)
                inst.Fields["field:" + m.Name] = value;
        }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => SetFieldValue(jobject, jfieldID, Resolve(val));

        // Strings and arrays
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : ToHandle(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var v = Resolve(value);
            DeleteRef(value, transfer);
            return v as string ?? v?.ToString();
        }

        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : ToHandle(array.Cast<object>().ToArray());
        /// <summary>
        /// The element type is ignored and the items are kept as a managed object array.
        /// Xamarin.Android uses the element type to choose the Java array's element class.
        /// </summary>
        public static IntPtr NewArray(Array array, Type elementType = null) => array == null ? IntPtr.Zero : ToHandle(array.Cast<object>().ToArray());

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            if (Resolve(src) is object[] items && dest != null)
                for (int i = 0; i < Math.Min(items.Length, dest.Length); i++)
                    dest[i] = Convert<T>(items[i]);
        }

        static T Convert<T>(object item)
        {
            if (item is T t)
                return t;
            if (item is JavaInstance && typeof(IJavaObject).IsAssignableFrom(typeof(T)))
                return (T)(object)Java.Lang.Object.GetObject(ToHandle(item), JniHandleOwnership.DoNotTransfer, typeof(T));
            return default;
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var items = Resolve(array_ptr) as object[];
            DeleteRef(array_ptr, transfer);
            if (items == null)
                return null;
            var result = Array.CreateInstance(element_type, items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                if (item is JavaInstance && typeof(IJavaObject).IsAssignableFrom(element_type))
                    item = Java.Lang.Object.GetObject(ToHandle(item), JniHandleOwnership.DoNotTransfer, element_type);
                result.SetValue(item, i);
            }
            return result;
        }

        public static T[] GetArray<T>(IntPtr array_ptr) => (T[])GetArray(array_ptr, JniHandleOwnership.DoNotTransfer, typeof(T));
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
                return null;
            if (instance is TResult r)
                return r;
            return (TResult)Java.Lang.Object.GetObject(instance.Handle, JniHandleOwnership.DoNotTransfer, typeof(TResult));
        }
    }

    /// <summary>A Java list of managed items, as Xamarin binds java.util.ArrayList for a list handed to Java.</summary>
    public class JavaList<T> : Java.Lang.Object, IList<T>
    {
        /// <summary>
        /// Items are held only in this managed List. The Xamarin binding stores them in the
        /// Java-side ArrayList.
        /// </summary>
        readonly List<T> items = new List<T>();
        public T this[int index] { get => items[index]; set => items[index] = value; }
        public int Count => items.Count;
        public bool IsReadOnly => false;
        public void Add(T item) => items.Add(item);
        public void Clear() => items.Clear();
        public bool Contains(T item) => items.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
        public int IndexOf(T item) => items.IndexOf(item);
        public void Insert(int index, T item) => items.Insert(index, item);
        public bool Remove(T item) => items.Remove(item);
        public void RemoveAt(int index) => items.RemoveAt(index);
    }
}

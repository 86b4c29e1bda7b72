// Stands in for the Android platform: java.util.concurrent, java.security, java.util.regex and other parts of the
// Java library as Xamarin.Android binds them, on .NET's own classes; the Android key store's keys are
// kept in the data folder (ELTARIA_DATA_DIR).
using Android.Runtime;

namespace Java.Util.Concurrent
{
    [Register("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
    public sealed class TimeUnit : Java.Lang.Object
    {
        readonly long nanos;
        readonly string name;
        TimeUnit(string name, long nanos) { this.name = name; this.nanos = nanos; }
        /// <summary>
        /// Java's TimeUnit.convert saturates to Long.MIN_VALUE or Long.MAX_VALUE on overflow. Here
        /// the product wraps silently, and it can overflow even when the converted result would
        /// fit.
        /// </summary>
        public long Convert(long sourceDuration, TimeUnit sourceUnit) => sourceDuration * sourceUnit.nanos / nanos;
        public override string ToString() => name;
    }
}

namespace Java.Security
{
    [Register("java/security/MessageDigest", DoNotGenerateAcw = true)]
    public abstract class MessageDigest : Java.Lang.Object
    {
        protected MessageDigest(string algorithm) { Algorithm = algorithm; }
        public string Algorithm { get; }
        public static MessageDigest GetInstance(string algorithm) => new Impl(algorithm);
        public abstract void Update(byte[] input);
        public abstract void Update(byte[] input, int offset, int len);
        public abstract void Update(sbyte input);
        public abstract byte[] Digest();
        public byte[] Digest(byte[] input) { Update(input); return Digest(); }
        public abstract void Reset();

        sealed class Impl : MessageDigest
        {
            readonly System.Security.Cryptography.IncrementalHash hash;
            public Impl(string algorithm) : base(algorithm)
            {
                var name = algorithm.Replace("-", "").ToUpperInvariant() switch
                {
                    "MD5" => System.Security.Cryptography.HashAlgorithmName.MD5,
                    "SHA1" or "SHA" => System.Security.Cryptography.HashAlgorithmName.SHA1,
                    "SHA256" => System.Security.Cryptography.HashAlgorithmName.SHA256,
                    "SHA384" => System.Security.Cryptography.HashAlgorithmName.SHA384,
                    "SHA512" => System.Security.Cryptography.HashAlgorithmName.SHA512,
                    _ => throw new NoSuchAlgorithmException(algorithm),
                };
                hash = System.Security.Cryptography.IncrementalHash.CreateHash(name);
            }
            public override void Update(byte[] input) => hash.AppendData(input);
            public override void Update(byte[] input, int offset, int len) => hash.AppendData(input, offset, len);
            public override void Update(sbyte input) => hash.AppendData(new[] { unchecked((byte)input) });
            public override byte[] Digest() => hash.GetHashAndReset();
            public override void Reset() => hash.GetHashAndReset();
        }
    }

    [Register("java/security/GeneralSecurityException", DoNotGenerateAcw = true)]
    public class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException() { }
        public GeneralSecurityException(string message) : base(message) { }
    }

    [Register("java/security/NoSuchAlgorithmException", DoNotGenerateAcw = true)]
    public class NoSuchAlgorithmException : GeneralSecurityException
    {
        public NoSuchAlgorithmException() { }
        public NoSuchAlgorithmException(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    /// <summary>A field of a Java object: its value lives among the object's Java-side fields.</summary>
    [Register("java/lang/reflect/Field", DoNotGenerateAcw = true)]
    public sealed class Field : Java.Lang.Object
    {
        readonly string name;
        internal Field(string name) { this.name = name; }
        public string Name => name;
        public bool Accessible { get; set; }
        public void Set(Java.Lang.Object obj, Java.Lang.Object value)
        {
            // Values are kept under a "field:" key of the instance's Fields table, not in a real
            // field. A null or unknown object is ignored on set and read as null, whereas Java's
            // Field throws NullPointerException for a null object on an instance field.
            var inst = JNIEnv.Get(obj?.Handle ?? IntPtr.Zero);
            if (inst != null) inst.Fields["field:" + name] = value;
        }
        public Java.Lang.Object Get(Java.Lang.Object obj)
            => JNIEnv.Get(obj?.Handle ?? IntPtr.Zero)?.Fields.GetValueOrDefault("field:" + name) as Java.Lang.Object;
    }
}

namespace Java.Lang.Ref
{
    [Register("java/lang/ref/WeakReference", DoNotGenerateAcw = true)]
    public class WeakReference : Java.Lang.Object
    {
        readonly System.WeakReference<Java.Lang.Object> target;
        public WeakReference(Java.Lang.Object referent) { target = new System.WeakReference<Java.Lang.Object>(referent); }
        public virtual Java.Lang.Object Get() => target.TryGetTarget(out var t) ? t : null;
        public virtual void Clear() => target.SetTarget(null);
    }
}

namespace Java.Lang
{
    [Register("java/lang/Void", DoNotGenerateAcw = true)]
    public sealed class Void : Object
    {
        Void() { }
    }

    public static class Math
    {
        public static long Round(double a) => (long)System.Math.Floor(a + 0.5);
        public static int Round(float a) => (int)System.Math.Floor(a + 0.5f);
        public static double Abs(double a) => System.Math.Abs(a);
        public static int Max(int a, int b) => System.Math.Max(a, b);
        public static int Min(int a, int b) => System.Math.Min(a, b);
    }
}

namespace Java.Util.Regex
{
    [Register("java/util/regex/Pattern", DoNotGenerateAcw = true)]
    public sealed class Pattern : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex;
        Pattern(string pattern, int flags)
        {
            var options = System.Text.RegularExpressions.RegexOptions.None;
            if ((flags & CaseInsensitive) != 0) options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
            if ((flags & Multiline) != 0) options |= System.Text.RegularExpressions.RegexOptions.Multiline;
            if ((flags & Dotall) != 0) options |= System.Text.RegularExpressions.RegexOptions.Singleline;
            regex = new System.Text.RegularExpressions.Regex(pattern, options);
            PatternString = pattern;
        }
        public const int CaseInsensitive = 2, Multiline = 8, Dotall = 32;
        public string PatternString { get; }
        public static Pattern Compile(string regex) => new Pattern(regex, 0);
        public static Pattern Compile(string regex, int flags) => new Pattern(regex, flags);
        /// <summary>
        /// Unlike Java's Pattern.matches, $ here also matches before a final newline, so "abc\n"
        /// matches the pattern abc.
        /// </summary>
        public static bool Matches(string regex, Java.Lang.ICharSequence input) => Compile("^(?:" + regex + ")$").regex.IsMatch(input?.ToString() ?? "");
        public static bool Matches(string regex, string input) => Compile("^(?:" + regex + ")$").regex.IsMatch(input ?? "");
        public Matcher Matcher(Java.Lang.ICharSequence input) => new Matcher(regex, input?.ToString() ?? "");
        public Matcher Matcher(string input) => new Matcher(regex, input ?? "");
        public override string ToString() => PatternString;
    }

    [Register("java/util/regex/Matcher", DoNotGenerateAcw = true)]
    public sealed class Matcher : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex;
        readonly string input;
        System.Text.RegularExpressions.Match match;
        internal Matcher(System.Text.RegularExpressions.Regex regex, string input) { this.regex = regex; this.input = input; }
        public bool Find()
        {
            match = match == null ? regex.Match(input) : match.NextMatch();
            return match.Success;
        }
        /// <summary>
        /// This checks only the first match found, whereas Java's matches backtracks to fit the
        /// whole input: pattern a|ab on "ab" gives false here and true in Java.
        /// </summary>
        public bool Matches() { match = regex.Match(input); return match.Success && match.Index == 0 && match.Length == input.Length; }
        /// <summary>
        /// Before any Find or Matches, Group gives null and Start and End give -1, whereas Java's
        /// Matcher throws IllegalStateException.
        /// </summary>
        public string Group() => match?.Value;
        public string Group(int group) => match?.Groups[group].Success == true ? match.Groups[group].Value : null;
        public int Start() => match?.Index ?? -1;
        public int End() => match == null ? -1 : match.Index + match.Length;
    }
}

namespace Java.Net
{
    [Register("java/net/URL", DoNotGenerateAcw = true)]
    public sealed class URL : Java.Lang.Object
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
        readonly System.Uri uri;
        public URL(string spec)
        {
            if (!System.Uri.TryCreate(spec, UriKind.Absolute, out uri)) throw new MalformedURLException(spec);
        }
        public string Host => uri.Host;
        public int Port => uri.IsDefaultPort ? -1 : uri.Port;
        public string Path => uri.AbsolutePath;
        public string Query => uri.Query.Length > 1 ? uri.Query.Substring(1) : null;
        public System.IO.Stream OpenStream() => uri.IsFile ? System.IO.File.OpenRead(uri.LocalPath) : client.GetStreamAsync(uri).GetAwaiter().GetResult();
        public URI ToURI() => new URI(uri.ToString());
        public override string ToString() => uri.ToString();
    }

    [Register("java/net/MalformedURLException", DoNotGenerateAcw = true)]
    public class MalformedURLException : Java.IO.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string message) : base(message) { }
    }

}

namespace Java.Security
{
    public interface IKey : IJavaObject
    {
        string Algorithm { get; }
        string Format { get; }
        byte[] GetEncoded();
    }

    /// <summary>A key store: "AndroidKeyStore" keeps its secret keys in the data folder, as a device keeps
    /// them from one launch to the next; another keeps its entries for the life of the process.</summary>
    [Register("java/security/KeyStore", DoNotGenerateAcw = true)]
    public class KeyStore : Java.Lang.Object
    {
        static readonly Dictionary<string, Dictionary<string, IEntry>> stores = new Dictionary<string, Dictionary<string, IEntry>>();
        readonly Dictionary<string, IEntry> entries;
        KeyStore(string type)
        {
            Type = type;
            lock (stores)
            {
                if (!stores.TryGetValue(type, out entries))
                    stores[type] = entries = new Dictionary<string, IEntry>();
            }
        }
        public string Type { get; }
        /// <summary>
        /// Any type name is accepted here, and all instances of one type share one entry table;
        /// Java's getInstance throws KeyStoreException for a type that no provider offers.
        /// </summary>
        public static KeyStore GetInstance(string type) => new KeyStore(type);
        /// <summary>
        /// Loading is not needed here, whereas Java's key store methods throw KeyStoreException
        /// until load has been called.
        /// </summary>
        public virtual void Load(IDisposable param) { }
        public virtual void Load(System.IO.Stream stream, char[] password) { }
        public virtual void DeleteEntry(string alias)
        {
            if (Kept(alias) is { } file) System.IO.File.Delete(file);
            else lock (entries) entries.Remove(alias);
        }
        public virtual IEntry GetEntry(string alias, IProtectionParameter protParam)
        {
            if (Kept(alias) is { } file)
                return System.IO.File.Exists(file) ? new SecretKeyEntry(new Javax.Crypto.Spec.SecretKeySpec(System.IO.File.ReadAllBytes(file), "AES")) : null;
            lock (entries) return entries.TryGetValue(alias, out var e) ? e : null;
        }
        public virtual void SetEntry(string alias, IEntry entry, IProtectionParameter protParam)
        {
            if (Kept(alias) is { } file && entry is SecretKeyEntry secret) System.IO.File.WriteAllBytes(file, secret.SecretKey.GetEncoded());
            else lock (entries) entries[alias] = entry;
        }
        string Kept(string alias) => Type == "AndroidKeyStore" ? System.IO.Path.Combine(Stubs.StubData.Folder("AndroidKeyStore"), alias) : null;

        public interface IEntry : IJavaObject { }
        public interface IProtectionParameter : IJavaObject { }

        [Register("java/security/KeyStore$SecretKeyEntry", DoNotGenerateAcw = true)]
        public sealed class SecretKeyEntry : Java.Lang.Object, IEntry
        {
            public SecretKeyEntry(Javax.Crypto.ISecretKey secretKey) { SecretKey = secretKey; }
            public Javax.Crypto.ISecretKey SecretKey { get; }
        }
    }

    [Register("java/security/KeyStoreException", DoNotGenerateAcw = true)]
    public class KeyStoreException : GeneralSecurityException
    {
        public KeyStoreException() { }
        public KeyStoreException(string message) : base(message) { }
    }

    [Register("java/security/InvalidKeyException", DoNotGenerateAcw = true)]
    public class InvalidKeyException : GeneralSecurityException
    {
        public InvalidKeyException() { }
        public InvalidKeyException(string message) : base(message) { }
    }

    [Register("java/security/SecureRandom", DoNotGenerateAcw = true)]
    public class SecureRandom : Java.Lang.Object
    {
    }
}

namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec : IJavaObject { }
    public interface IKeySpec : IJavaObject { }
}

namespace Javax.Crypto
{
    public interface ISecretKey : Java.Security.IKey { }

    public enum CipherMode { EncryptMode = 1, DecryptMode = 2, WrapMode = 3, UnwrapMode = 4 }

    /// <summary>AES (CBC with PKCS#7/#5 padding, or ECB) on .NET's own cryptography.</summary>
    [Register("javax/crypto/Cipher", DoNotGenerateAcw = true)]
    public class Cipher : Java.Lang.Object
    {
        readonly string transformation;
        CipherMode mode;
        byte[] key, iv;
        readonly System.IO.MemoryStream pending = new System.IO.MemoryStream();
        Cipher(string transformation) { this.transformation = transformation; }
        public static Cipher GetInstance(string transformation)
        {
            if (!transformation.StartsWith("AES", StringComparison.OrdinalIgnoreCase))
                throw new Java.Security.NoSuchAlgorithmException(transformation);
            return new Cipher(transformation);
        }
        public string Algorithm => transformation;
        public byte[] GetIV() => iv;
        public virtual void Init(CipherMode opmode, Java.Security.IKey key) => Init(opmode, key, (Java.Security.Spec.IAlgorithmParameterSpec)null);
        public virtual void Init(CipherMode opmode, Java.Security.IKey key, Java.Security.Spec.IAlgorithmParameterSpec @params)
        {
            if (key == null) throw new Java.Security.InvalidKeyException("no key");
            mode = opmode;
            this.key = key.GetEncoded();
            iv = (@params as Spec.IvParameterSpec)?.GetIV();
            // Decrypting in CBC mode with no IV goes on with a zero-filled IV here, whereas Java's
            // Cipher throws at init.
            if (iv == null && IsCbc)
            {
                iv = new byte[16];
                if (opmode == CipherMode.EncryptMode) System.Security.Cryptography.RandomNumberGenerator.Fill(iv);
            }
            pending.SetLength(0);
        }
        /// <summary>
        /// Any mode other than ECB runs as CBC, so "AES/GCM/NoPadding" gets unpadded CBC here
        /// rather than GCM.
        /// </summary>
        bool IsCbc => !transformation.Contains("/ECB", StringComparison.OrdinalIgnoreCase);
        bool Padded => !transformation.EndsWith("NoPadding", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// All output is held back until DoFinal, whereas Java's update returns every block
        /// completed so far.
        /// </summary>
        public virtual byte[] Update(byte[] input) { pending.Write(input, 0, input.Length); return Array.Empty<byte>(); }
        public virtual byte[] DoFinal(byte[] input) { if (input != null) pending.Write(input, 0, input.Length); return DoFinal(); }
        public virtual byte[] DoFinal()
        {
            var data = pending.ToArray();
            pending.SetLength(0);
            using var aes = System.Security.Cryptography.Aes.Create();
            aes.Key = key;
            var padding = Padded ? System.Security.Cryptography.PaddingMode.PKCS7 : System.Security.Cryptography.PaddingMode.None;
            try
            {
                if (mode == CipherMode.EncryptMode)
                    return IsCbc ? aes.EncryptCbc(data, iv, padding) : aes.EncryptEcb(data, padding);
                return IsCbc ? aes.DecryptCbc(data, iv, padding) : aes.DecryptEcb(data, padding);
            }
            catch (System.Security.Cryptography.CryptographicException e)
            {
                // Every .NET cryptographic failure becomes BadPaddingException here, including
                // unpadded input that is not a multiple of 16 bytes, for which Java throws
                // IllegalBlockSizeException.
                throw new BadPaddingException(e.Message);
            }
        }
    }

    [Register("javax/crypto/IllegalBlockSizeException", DoNotGenerateAcw = true)]
    public class IllegalBlockSizeException : Java.Security.GeneralSecurityException
    {
        public IllegalBlockSizeException() { }
        public IllegalBlockSizeException(string message) : base(message) { }
    }

    [Register("javax/crypto/BadPaddingException", DoNotGenerateAcw = true)]
    public class BadPaddingException : Java.Security.GeneralSecurityException
    {
        public BadPaddingException() { }
        public BadPaddingException(string message) : base(message) { }
    }

    /// <summary>Generates AES keys; for "AndroidKeyStore" the key is kept in that store under the alias of its spec.</summary>
    [Register("javax/crypto/KeyGenerator", DoNotGenerateAcw = true)]
    public class KeyGenerator : Java.Lang.Object
    {
        readonly string algorithm, provider;
        int size = 256;
        string alias;
        KeyGenerator(string algorithm, string provider) { this.algorithm = algorithm; this.provider = provider; }
        public static KeyGenerator GetInstance(string algorithm) => new KeyGenerator(algorithm, null);
        public static KeyGenerator GetInstance(string algorithm, string provider) => new KeyGenerator(algorithm, provider);
        public virtual void Init(int keysize) => size = keysize;
        public virtual void Init(Java.Security.Spec.IAlgorithmParameterSpec @params)
        {
            if (@params is Android.Security.Keystore.KeyGenParameterSpec spec) { alias = spec.KeystoreAlias; if (spec.KeySize > 0) size = spec.KeySize; }
        }
        public virtual ISecretKey GenerateKey()
        {
            var bytes = new byte[size / 8];
            System.Security.Cryptography.RandomNumberGenerator.Fill(bytes);
            // The returned key carries its raw bytes even when it is kept in the Android key
            // store, whose keys give null from getEncoded on a device.
            var key = new Spec.SecretKeySpec(bytes, algorithm);
            if (provider != null && alias != null)
                Java.Security.KeyStore.GetInstance(provider).SetEntry(alias, new Java.Security.KeyStore.SecretKeyEntry(key), null);
            return key;
        }
    }
}

namespace Javax.Crypto.Spec
{
    [Register("javax/crypto/spec/IvParameterSpec", DoNotGenerateAcw = true)]
    public class IvParameterSpec : Java.Lang.Object, Java.Security.Spec.IAlgorithmParameterSpec
    {
        readonly byte[] iv;
        public IvParameterSpec(byte[] iv) { this.iv = (byte[])iv.Clone(); }
        public virtual byte[] GetIV() => (byte[])iv.Clone();
    }

    [Register("javax/crypto/spec/SecretKeySpec", DoNotGenerateAcw = true)]
    public class SecretKeySpec : Java.Lang.Object, ISecretKey, Java.Security.Spec.IKeySpec
    {
        readonly byte[] key;
        public SecretKeySpec(byte[] key, string algorithm) { this.key = (byte[])key.Clone(); Algorithm = algorithm; }
        public string Algorithm { get; }
        public string Format => "RAW";
        public byte[] GetEncoded() => (byte[])key.Clone();
    }
}

namespace Android.Security.Keystore
{
    public static class KeyProperties
    {
        public const string BlockModeCbc = "CBC";
        public const string EncryptionPaddingPkcs7 = "PKCS7Padding";
    }

    [Flags] public enum KeyStorePurpose { Encrypt = 1, Decrypt = 2, Sign = 4, Verify = 8 }

    [Register("android/security/keystore/KeyGenParameterSpec", DoNotGenerateAcw = true)]
    public sealed class KeyGenParameterSpec : Java.Lang.Object, Java.Security.Spec.IAlgorithmParameterSpec
    {
        KeyGenParameterSpec(string alias, KeyStorePurpose purposes) { KeystoreAlias = alias; Purposes = purposes; }
        public string KeystoreAlias { get; }
        public KeyStorePurpose Purposes { get; }
        public int KeySize { get; private set; }
        public string[] BlockModes { get; private set; }
        public string[] EncryptionPaddings { get; private set; }
        public bool IsRandomizedEncryptionRequired { get; private set; } = true;
        public bool IsUserAuthenticationRequired { get; private set; }
        public bool IsInvalidatedByBiometricEnrollment { get; private set; }

        [Register("android/security/keystore/KeyGenParameterSpec$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            readonly KeyGenParameterSpec s;
            public Builder(string keystoreAlias, KeyStorePurpose purposes) { s = new KeyGenParameterSpec(keystoreAlias, purposes); }
            public Builder SetBlockModes(params string[] blockModes) { s.BlockModes = blockModes; return this; }
            public Builder SetEncryptionPaddings(params string[] paddings) { s.EncryptionPaddings = paddings; return this; }
            public Builder SetRandomizedEncryptionRequired(bool required) { s.IsRandomizedEncryptionRequired = required; return this; }
            /// <summary>
            /// This value is only stored: nothing here checks it, so Cipher.Init never throws
            /// UserNotAuthenticatedException as a key from Android's key store can.
            /// </summary>
            public Builder SetUserAuthenticationRequired(bool required) { s.IsUserAuthenticationRequired = required; return this; }
            public Builder SetInvalidatedByBiometricEnrollment(bool invalidateKey) { s.IsInvalidatedByBiometricEnrollment = invalidateKey; return this; }
            /// <summary>
            /// This returns the builder's own spec, so later builder calls change specs already
            /// built; Android's build makes a new spec each time.
            /// </summary>
            public KeyGenParameterSpec Build() => s;
        }
    }

    [Register("android/security/keystore/UserNotAuthenticatedException", DoNotGenerateAcw = true)]
    public class UserNotAuthenticatedException : Java.Security.InvalidKeyException
    {
        public UserNotAuthenticatedException() { }
        public UserNotAuthenticatedException(string message) : base(message) { }
    }

    [Register("android/security/keystore/KeyPermanentlyInvalidatedException", DoNotGenerateAcw = true)]
    public class KeyPermanentlyInvalidatedException : Java.Security.InvalidKeyException
    {
        public KeyPermanentlyInvalidatedException() { }
        public KeyPermanentlyInvalidatedException(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    /// <summary>A method of a Java object: "setX" sets the object's property X, "getX" reads it.</summary>
    [Register("java/lang/reflect/Method", DoNotGenerateAcw = true)]
    public sealed class Method : Java.Lang.Object
    {
        readonly string name;
        internal Method(string name) { this.name = name; }
        public string Name => name;
        public bool Accessible { get; set; }
        /// <summary>
        /// Only setX with one argument and getX with none work, mapped to a .NET property X. Any
        /// other method throws NoSuchMethodException, whereas Java's Method invokes it.
        /// </summary>
        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
        {
            if (receiver == null) throw new Java.Lang.NullPointerException();
            bool set = name.StartsWith("set") && args?.Length == 1, get = name.StartsWith("get") && (args == null || args.Length == 0);
            var p = (set || get) ? receiver.GetType().GetProperty(name.Substring(3)) : null;
            if (p == null) throw new Java.Lang.NoSuchMethodException(name);
            if (get) return p.GetValue(receiver) as Java.Lang.Object;
            object v = args[0];
            if (v is Java.Lang.Number n) v = p.PropertyType.IsEnum ? System.Enum.ToObject(p.PropertyType, n.IntValue()) : System.Convert.ChangeType(n.LongValue(), p.PropertyType);
            else if (v is Java.Lang.Boolean b) v = b.BooleanValue();
            p.SetValue(receiver, v);
            return null;
        }
    }
}

namespace Java.Lang
{
    [Register("java/lang/StringBuilder", DoNotGenerateAcw = true)]
    public sealed class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder b;
        public StringBuilder() { b = new System.Text.StringBuilder(); }
        public StringBuilder(string str) { b = new System.Text.StringBuilder(str); }
        public StringBuilder Append(string str) { b.Append(str ?? "null"); return this; }
        public char CharAt(int index) => b[index];
        public int Length() => b.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(b.ToString(start, end - start));
        public override string ToString() => b.ToString();
        public IEnumerator<char> GetEnumerator() => b.ToString().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    [Register("java/lang/NoSuchMethodException", DoNotGenerateAcw = true)]
    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException(string message) : base(message) { }
    }

    [Register("java/lang/NullPointerException", DoNotGenerateAcw = true)]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }
}

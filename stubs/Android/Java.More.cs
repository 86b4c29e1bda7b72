// Stands in for the Android platform: java.util.concurrent, java.security, java.util.regex and other parts of the
// Java library as Xamarin.Android binds them, on .NET's own classes.
using Android.Runtime;

namespace Java.Util.Concurrent
{
    [Register("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
    public sealed class TimeUnit : Java.Lang.Object
    {
        readonly long nanos;
        readonly string name;
        TimeUnit(string name, long nanos) { this.name = name; this.nanos = nanos; }
        public static readonly TimeUnit Nanoseconds = new TimeUnit("NANOSECONDS", 1), Microseconds = new TimeUnit("MICROSECONDS", 1000),
            Milliseconds = new TimeUnit("MILLISECONDS", 1000_000), Seconds = new TimeUnit("SECONDS", 1000_000_000),
            Minutes = new TimeUnit("MINUTES", 60_000_000_000), Hours = new TimeUnit("HOURS", 3600_000_000_000), Days = new TimeUnit("DAYS", 86400_000_000_000);
        public long ToMillis(long duration) => duration * nanos / 1000_000;
        public long ToSeconds(long duration) => duration * nanos / 1000_000_000;
        public long ToMinutes(long duration) => duration * nanos / 60_000_000_000;
        public long ToHours(long duration) => duration * nanos / 3600_000_000_000;
        public long ToDays(long duration) => duration * nanos / 86400_000_000_000;
        public long ToNanos(long duration) => duration * nanos;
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

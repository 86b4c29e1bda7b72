// Stands in for AndroidX Core's OS and fingerprint helpers (AndroidX.Core.OS,
// AndroidX.Core.Hardware.Fingerprint). This machine has no fingerprint reader: none is detected,
// none enrolled, and an authentication is answered at once with "hardware unavailable".
using Android.Content;
using Android.OS;
using Android.Runtime;

// A namespace the app imports without naming a type of it (its callers use Android.OS.CancellationSignal).
namespace AndroidX.Core.OS { internal static class NamespaceMarker { } }

namespace AndroidX.Core.Hardware.Fingerprint
{
    using CancellationSignal = Android.OS.CancellationSignal;

    public class FingerprintManagerCompat : Java.Lang.Object
    {
        public const int FingerprintErrorHwUnavailable = 1;

        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();

        public bool IsHardwareDetected => false;
        public bool HasEnrolledFingerprints => false;

        public void Authenticate(CryptoObject crypto, int flags, CancellationSignal cancel, AuthenticationCallback callback, Handler handler)
        {
            if (cancel?.IsCanceled != true)
                callback?.OnAuthenticationError(FingerprintErrorHwUnavailable, new Java.Lang.String("Fingerprint hardware not available."));
        }

        public class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Javax.Crypto.Cipher cipher) { Cipher = cipher; }
            public Javax.Crypto.Cipher Cipher { get; }
        }

        public class AuthenticationResult : Java.Lang.Object
        {
            public AuthenticationResult(CryptoObject crypto) { CryptoObject = crypto; }
            public CryptoObject CryptoObject { get; }
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            protected AuthenticationCallback() { }
            protected AuthenticationCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
            public void OnAuthenticationError(int errMsgId, string errString) => OnAuthenticationError(errMsgId, new Java.Lang.String(errString));
            public virtual void OnAuthenticationFailed() { }
            public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
        }
    }
}

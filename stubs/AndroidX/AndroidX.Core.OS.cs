// Stands in for AndroidX Core's OS and fingerprint helpers (AndroidX.Core.OS,
// AndroidX.Core.Hardware.Fingerprint). The device has a fingerprint sensor with a finger enrolled;
// while an authentication listens, the sensor is shown as a dialog whose buttons are the user's
// touch: the enrolled finger (authenticated) or another one (not recognised, still listening).
// Cancelling the authentication takes the dialog away.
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

        readonly Context context;
        FingerprintManagerCompat(Context context) { this.context = context; }
        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat(context);

        public bool IsHardwareDetected => true;
        public bool HasEnrolledFingerprints => true;

        public void Authenticate(CryptoObject crypto, int flags, CancellationSignal cancel, AuthenticationCallback callback, Handler handler)
        {
            if (cancel?.IsCanceled == true)
                return;
            Android.App.AlertDialog sensor = null;
            void Listen() => sensor = new Android.App.AlertDialog.Builder(context).SetTitle("Fingerprint sensor").SetMessage("Touch the sensor")
                .SetPositiveButton("Enrolled finger", (_, _) => callback?.OnAuthenticationSucceeded(new AuthenticationResult(crypto)))
                .SetNegativeButton("Other finger", (_, _) => { callback?.OnAuthenticationFailed(); Listen(); })
                .SetCancelable(false).Show();
            Listen();
            cancel?.SetOnCancelListener(new OnCancel(() => sensor.Dismiss()));
        }

        sealed class OnCancel : Java.Lang.Object, CancellationSignal.IOnCancelListener
        {
            readonly Action action;
            public OnCancel(Action action) { this.action = action; }
            void CancellationSignal.IOnCancelListener.OnCancel() => action();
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

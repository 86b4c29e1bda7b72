/*
 * Runs a FingerprintManagerCompat authentication and acts as its callback, passing the results on
 * to an ICallback. StartListening begins a scan with a fresh CancellationSignal, and StopListening
 * cancels it. In between, a success, a rejected finger and four error codes are passed on; help
 * messages are not. Exceptions from either call are logged through AppLogger instead of thrown,
 * and disposing drops the callback so that later events are ignored.
 */
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Core.OS;
using Android.OS;
using Java.Lang;
using System;
using AndroidX.Core.Resources;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Biometrics
{
    public class FingerprintUiHelper : FingerprintManagerCompat.AuthenticationCallback
    {
        private CancellationSignal _cancellationSignal;
        private readonly FingerprintManagerCompat _fingerprintManager;

        private ICallback _callback;

        /// <summary>
        /// Used when the runtime wraps an existing Java object; both fields stay null here, so
        /// every event handler returns early.
        /// </summary>
        protected FingerprintUiHelper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FingerprintUiHelper(FingerprintManagerCompat fingerprintManagerCompat, ICallback callback)
            : base()
        {
            _fingerprintManager = fingerprintManagerCompat;
            _callback = callback;
        }

        public void StartListening(FingerprintManagerCompat.CryptoObject cryptoObject)
        {
            try
            {
                // Each call gets its own signal, which StopListening later cancels and sets back
                // to null.
                _cancellationSignal = new CancellationSignal();

                _fingerprintManager.Authenticate(cryptoObject, 0, _cancellationSignal, this, null);
            }
            catch (System.Exception ex)
            {
                // A failure to start is reported as code 1 (hardware unavailable) with an empty
                // message. The callback therefore gets an error instead of an exception.
                OnAuthenticationError(1, string.Empty);
                AppLogger.Instance.TrackException(ex, null);
            }
        }

        public void StopListening()
        {
            try
            {
                // A zero Handle means the Java peer is already gone, so Cancel is skipped; the
                // field is cleared either way.
                if (_cancellationSignal != null && _cancellationSignal.Handle != IntPtr.Zero)
                {
                    _cancellationSignal.Cancel();
                }

                _cancellationSignal = null;
            }
            catch (System.Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
            }
        }

        /// <summary>
        /// Only four codes reach the callback: 7 becomes Lockout, 9 LockoutPermanent, 5 Cancelled
        /// and 1 ErrorHwUnavailable. Any other code, such as 3, is dropped without a call, and
        /// errString is never read.
        /// </summary>
        public override void OnAuthenticationError(int errMsgId, ICharSequence errString)
        {
            if (_callback == null) return;

            if (errMsgId == 7)
            {
                _callback.OnError(FingerprintAuthenticationResult.ErrorCode.Lockout);
                return;
            }
            else if (errMsgId == 9)
            {
                _callback.OnError(FingerprintAuthenticationResult.ErrorCode.LockoutPermanent);
                return;
            }
            else if (errMsgId == 5)
            {
                _callback.OnError(FingerprintAuthenticationResult.ErrorCode.Cancelled);
                return;
            }
            else if (errMsgId == 1)
            {
                _callback.OnError(FingerprintAuthenticationResult.ErrorCode.ErrorHwUnavailable);
                return;
            }
        }

        public override void OnAuthenticationFailed()
        {
            if (_callback == null) return;
            _callback.OnFailed();
        }

        /// <summary>
        /// Help messages go only to the base class; the callback is not told about them.
        /// </summary>
        public override void OnAuthenticationHelp(int helpMsgId, ICharSequence helpString)
        {
            base.OnAuthenticationHelp(helpMsgId, helpString);
        }

        /// <summary>
        /// The result, including any crypto object, is not passed on; the callback only learns that
        /// authentication succeeded.
        /// </summary>
        public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result)
        {
            if (_callback == null) return;
            _callback.OnAuthenticated();
        }

        /// <summary>
        /// The callback is cleared after base disposal, and the null checks in the handlers then
        /// turn any later event into a no-op.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                _callback = null;
            }
        }

        /// <summary>
        /// Receives the three outcomes: a match, a mapped error, or a finger that was read but did
        /// not match.
        /// </summary>
        public interface ICallback
        {
            void OnAuthenticated();

            void OnError(FingerprintAuthenticationResult.ErrorCode errorCode);

            void OnFailed();
        }
    }
}

/*
 * Carries the outcome of a fingerprint prompt: either success, with optional stored biometric
 * infos and whether the fingerprint was used, or failure with an ErrorCode.
 */
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;

namespace Eltaria.Mobile.Core.ViewModels.Biometrics
{
	public class FingerprintAuthenticationResult
    {
		#region Sous-classes

		public enum ErrorCode
		{
			None,
			Lockout,
			LockoutPermanent,
			FingerprintsModified,
			NeedFingerprint,
			Cancelled,
			PermissionDenied,
			ErrorHwUnavailable,
			UnrecoverableError
		}

		#endregion

		#region Constructeur(s) & Destructeur(s)

        /// <summary>
        /// Private, so results come only from the three factory methods.
        /// </summary>
        private FingerprintAuthenticationResult() {}

		#endregion

		#region Accesseurs AutoProperties

		public bool Success { get; private set; }

		public ErrorCode Code { get; private set; }

		public StoredBiometricsInfos BiometricInfos { get; set;}

		public bool UsingFingerprint { get; set;}

		#endregion

		#region Public static methods

		/// <summary>
		/// Code keeps its default value, None, and UsingFingerprint defaults to true.
		/// </summary>
		public static FingerprintAuthenticationResult Succeeded(StoredBiometricsInfos biometricInfos, bool usingFingerprint = true)
		{
			return new FingerprintAuthenticationResult { Success = true, BiometricInfos = biometricInfos, UsingFingerprint = usingFingerprint };
		}

		/// <summary>
		/// Cancelled and Failed leave BiometricInfos null and UsingFingerprint false.
		/// </summary>
		public static FingerprintAuthenticationResult Cancelled()
		{
			return new FingerprintAuthenticationResult { Success = false, Code = ErrorCode.Cancelled };
		}

		public static FingerprintAuthenticationResult Failed(ErrorCode errorCode)
		{
			return new FingerprintAuthenticationResult { Code = errorCode, Success = false };
		}

		#endregion
	}
}

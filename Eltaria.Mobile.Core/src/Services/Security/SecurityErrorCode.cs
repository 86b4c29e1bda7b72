/*
 * Error codes for security checks: Android and iOS device findings, plus two codes for when the
 * harmful-app or integrity check itself failed.
 */
namespace Eltaria.Mobile.Core.Services.Security
{
    public enum SecurityErrorCode
    {
        AndroidHarmfulApp,
        AndroidNonceNotMatch,
        AndroidPackageNotMatch,
        AndroidRooted,
        AndroidIntegrityCheckError,
        AndroidAppsVerificationDisabled,
        IosJailbroken,
        IosEmulator,
        IosDebugger,
        IosCheckReversEngineered,
        CheckHarmfulFailed,
        CheckIntegrityFailed,
    }
}

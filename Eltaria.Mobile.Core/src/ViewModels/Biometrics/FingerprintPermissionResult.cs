/*
 * Outcome of a fingerprint permission request; Refused is the zero value.
 */
namespace Eltaria.Mobile.Core.ViewModels.Biometrics
{
    public enum FingerprintPermissionResult
    {
        Refused,
        Granted
    }
}

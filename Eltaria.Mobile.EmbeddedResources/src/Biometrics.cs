/*
 * Provides the Strings.Biometrics resource set's strings as static properties, each looking up its
 * own name for the current UI culture whenever it is read. The keys fall into a Biometric group
 * and a Fingerprint group, and nothing here decides between them; the class only resolves text.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// With no fields or caching, a UI culture switched at runtime takes effect on the next property
/// read with no reset call.
/// </summary>
public static class Biometrics
{
    /// <summary>
    /// The key is the property name. Lookup uses CurrentUICulture with fallback and returns null
    /// when the key exists in no culture.
    /// </summary>
    private static string GetString(string value)
    {
        // The culture argument is the calling thread's CurrentUICulture, so a property read on a
        // thread with another UI culture comes back in that culture.
        return Strings.Biometrics.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    public static string TxtBiometricTitleLabel => GetString(nameof(TxtBiometricTitleLabel));
    public static string TxtBiometricLockoutTitleLabel => GetString(nameof(TxtBiometricLockoutTitleLabel));
    public static string TxtBiometricPermissionTitleLabel => GetString(nameof(TxtBiometricPermissionTitleLabel));
    public static string TxtBiometricPermissionMessageLabel => GetString(nameof(TxtBiometricPermissionMessageLabel));
    public static string TxtBiometricPermissionYesLabel => GetString(nameof(TxtBiometricPermissionYesLabel));
    public static string TxtBiometricPermissionNoLabel => GetString(nameof(TxtBiometricPermissionNoLabel));
    public static string TxtBiometricAuthenticationTitle => GetString(nameof(TxtBiometricAuthenticationTitle));
    public static string TxtBiometricInvalidatedLabel => GetString(nameof(TxtBiometricInvalidatedLabel));
    public static string TxtBiometricAuthenticationLabel => GetString(nameof(TxtBiometricAuthenticationLabel));
    public static string TxtBiometricLockedPermanentlyLabel => GetString(nameof(TxtBiometricLockedPermanentlyLabel));

    /// <summary>
    /// The Fingerprint keys are separate entries, not aliases of the Biometric ones; each needs its
    /// own translation or it falls back to the neutral resources.
    /// </summary>
    public static string TxtFingerprintAuthenticationTitle => GetString(nameof(TxtFingerprintAuthenticationTitle));
    public static string TxtFingerprintAuthenticationLabel => GetString(nameof(TxtFingerprintAuthenticationLabel));
    public static string TxtFingerprintValidationLabel => GetString(nameof(TxtFingerprintValidationLabel));
    public static string TxtFingerprintAuthenticationCancelLabel => GetString(nameof(TxtFingerprintAuthenticationCancelLabel));
    public static string TxtFingerprintPermissionMessageLabel => GetString(nameof(TxtFingerprintPermissionMessageLabel));
    public static string TxtFingerprintLockedLabel => GetString(nameof(TxtFingerprintLockedLabel));
    public static string TxtFingerprintLockedPermanentlyLabel => GetString(nameof(TxtFingerprintLockedPermanentlyLabel));
    public static string TxtFingerprintInvalidatedLabel => GetString(nameof(TxtFingerprintInvalidatedLabel));
    public static string TxtFingerprintAuthenticationPasswordLabel => GetString(nameof(TxtFingerprintAuthenticationPasswordLabel));
    public static string TxtValidateFingerprintMandatoryLabel => GetString(nameof(TxtValidateFingerprintMandatoryLabel));
    public static string TxtFingerprintUnlockLabel => GetString(nameof(TxtFingerprintUnlockLabel));
    /// <summary>
    /// The nameof(property) expression is the only source of keys, so a new resource entry needs a
    /// property spelled exactly like it.
    /// </summary>
    public static string TxtFingerprintSettingLabel => GetString(nameof(TxtFingerprintSettingLabel));
}

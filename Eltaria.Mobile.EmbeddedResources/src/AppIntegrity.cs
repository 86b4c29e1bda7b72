using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// Texts for app security warnings and related redirections, read from the AppIntegrity resource
/// set.
/// </summary>
public static class AppIntegrity
{
    /// <summary>
    /// The key is the property name or a composed key. A missing key returns null.
    /// </summary>
    private static string GetString(string value)
    {
        return Strings.AppIntegrity.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    public static string TxtAlertTitle => GetString(nameof(TxtAlertTitle));
    public static string TxtWarning => GetString(nameof(TxtWarning));
    public static string TxtLock => GetString(nameof(TxtLock));
    public static string BtnContinueLabel => GetString(nameof(BtnContinueLabel));
    public static string BtnExitLabel => GetString(nameof(BtnExitLabel));
    public static string BtnForceExitLabel => GetString(nameof(BtnForceExitLabel));
    public static string BtnNotConnectedContinue => GetString(nameof(BtnNotConnectedContinue));
    public static string BtnNotConnectedLock => GetString(nameof(BtnNotConnectedLock));
    /// <summary>
    /// Lets the user hide a warning from now on. Any storing of that choice happens outside this
    /// class.
    /// </summary>
    public static string TxtNotDisplayAnymore => GetString(nameof(TxtNotDisplayAnymore));
    public static string TxtRedirectionApp => GetString(nameof(TxtRedirectionApp));
    public static string TxtRedirectionAppBtn => GetString(nameof(TxtRedirectionAppBtn));
    public static string TxtRedirectionAppBranded => GetString(nameof(TxtRedirectionAppBranded));
    public static string TxtAndroidVersionIsNotSupportedByGoogle => GetString(nameof(TxtAndroidVersionIsNotSupportedByGoogle));

    /// <summary>
    ///     Retrieves a localized message for a specific security code from the AppIntegrity resources
    /// </summary>
    /// <param name="securityCode">The security code identifier for which to retrieve the localized message</param>
    /// <returns>The localized security message corresponding to the provided security code</returns>
    public static string GetSecurityCode(string securityCode)
    {
        return GetString($"Code{securityCode}");
    }
}

/*
 * Supplies the strings of the AdminAlert resource set through static properties, each resolving
 * its own name in the current UI culture whenever it is read.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// Has no fields, so there is nothing to initialize or reset before a property is read.
/// </summary>
public static class AdminAlert
{
    /// <summary>
    /// The key is the property name. Lookup uses CurrentUICulture with the usual fallback to parent
    /// cultures, and returns null when no culture has the key.
    /// </summary>
    private static string GetString(string value)
    {
        // The Strings. qualification is needed because the bare name AdminAlert here refers to
        // this wrapper class.
        return Strings.AdminAlert.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    /// <summary>
    /// The nameof operator fixes each key at compile time, so a refactoring rename changes the key
    /// silently; the .resx entry must follow or the getter returns null.
    /// </summary>
    public static string TxtAdminAlertEndedStateLabel => GetString(nameof(TxtAdminAlertEndedStateLabel));
    public static string TxtAdminAlertPlannedStateLabel => GetString(nameof(TxtAdminAlertPlannedStateLabel));
    public static string TxtAdminNewAlertTitle => GetString(nameof(TxtAdminNewAlertTitle));
    public static string TxtAdminNewAlertSendBtn => GetString(nameof(TxtAdminNewAlertSendBtn));
    public static string TxtAdminNewAlertTitleLabel => GetString(nameof(TxtAdminNewAlertTitleLabel));
    public static string TxtAdminNewAlertDescriptionLabel => GetString(nameof(TxtAdminNewAlertDescriptionLabel));
    public static string TxtAdminNewAlertBeginDateLabel => GetString(nameof(TxtAdminNewAlertBeginDateLabel));
    public static string TxtAdminNewAlertEndDateLabel => GetString(nameof(TxtAdminNewAlertEndDateLabel));
    public static string TxtAdminNewAlertMustReadLabel => GetString(nameof(TxtAdminNewAlertMustReadLabel));
    public static string TxtAdminNewAlertAudienceLabel => GetString(nameof(TxtAdminNewAlertAudienceLabel));
    public static string TxtAdminNewAlertSaveBtn => GetString(nameof(TxtAdminNewAlertSaveBtn));
    public static string TxtAdminNewAlertEditorPlaceholder => GetString(nameof(TxtAdminNewAlertEditorPlaceholder));
    public static string TxtAdminNewAlertCancelBtn => GetString(nameof(TxtAdminNewAlertCancelBtn));
    public static string TxtAdminAlertViewsLabel => GetString(nameof(TxtAdminAlertViewsLabel));
    public static string TxtAdminAlertSentLabel => GetString(nameof(TxtAdminAlertSentLabel));
    public static string TxtAddDescriptionButtonLabel => GetString(nameof(TxtAddDescriptionButtonLabel));
    public static string TxtLastEditedByLabel => GetString(nameof(TxtLastEditedByLabel));
}

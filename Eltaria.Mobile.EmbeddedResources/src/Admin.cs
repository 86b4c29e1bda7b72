/*
 * Exposes the Admin resource set's localized strings as read-only static properties, one per
 * resource key. Every property passes its own name through nameof to GetString, which asks
 * Strings.Admin's ResourceManager for that key in the calling thread's CurrentUICulture. Nothing
 * is cached, so each read repeats the lookup and a culture changed at runtime shows up on the next
 * read. A key missing from every culture yields null rather than an exception.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// Holds no fields and needs no initialization; the text returned depends only on the key and the
/// reading thread's UI culture.
/// </summary>
public static class Admin
{
    /// <summary>
    /// Without the Strings. prefix, the bare name Admin would bind to this wrapper, which has no
    /// ResourceManager. The culture is passed explicitly, though passing null to
    /// ResourceManager.GetString would also select the current UI culture.
    /// </summary>
    private static string GetString(string value)
    {
        return Strings.Admin.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    /// <summary>
    /// TxtAdminContentRefuseButton asks for the entry named "TxtAdminContentRefuseButton". Renaming
    /// a property without renaming its resource entry makes it return null.
    /// </summary>
    public static string TxtAdminContentRefuseButton => GetString(nameof(TxtAdminContentRefuseButton));
    public static string TxtAdminContentPublishButton => GetString(nameof(TxtAdminContentPublishButton));
    public static string TxtAdminContentDraftButton => GetString(nameof(TxtAdminContentDraftButton));
    public static string TxtAdminContentDeleteButton => GetString(nameof(TxtAdminContentDeleteButton));
    public static string TxtAdminContentSaveButton => GetString(nameof(TxtAdminContentSaveButton));
    public static string TxtAdminContentArchiveButton => GetString(nameof(TxtAdminContentArchiveButton));
    public static string TxtAdminContentNoPostsLabel => GetString(nameof(TxtAdminContentNoPostsLabel));
    public static string TxtAdminContentCreatedByLabel => GetString(nameof(TxtAdminContentCreatedByLabel));
    public static string TxtAdminContentWaitingForValidationLabel => GetString(nameof(TxtAdminContentWaitingForValidationLabel));
    /// <summary>
    /// Names without the Txt prefix use the same lookup: the key is the name exactly as written, so
    /// AdminContentCategoriesLabel needs an entry named "AdminContentCategoriesLabel".
    /// </summary>
    public static string AdminContentCategoriesLabel => GetString(nameof(AdminContentCategoriesLabel));
    public static string AdminContentChannelsLabel => GetString(nameof(AdminContentChannelsLabel));
    public static string AdminContentChooseCategoriesLabel => GetString(nameof(AdminContentChooseCategoriesLabel));
    public static string AdminContentChooseChannelsLabel => GetString(nameof(AdminContentChooseChannelsLabel));
    public static string ConfirmQuickValidationTitle => GetString(nameof(ConfirmQuickValidationTitle));
    public static string QuickRefuseTitle => GetString(nameof(QuickRefuseTitle));
    public static string ConfirmQuickRefuseButtonLabel => GetString(nameof(ConfirmQuickRefuseButtonLabel));
    public static string CancelButtonLabel => GetString(nameof(CancelButtonLabel));
    public static string QuickRefuseReasonPlaceholder => GetString(nameof(QuickRefuseReasonPlaceholder));
    public static string AdminContentLoadingLabel => GetString(nameof(AdminContentLoadingLabel));
    public static string TxtRefusedConfirmationLabel => GetString(nameof(TxtRefusedConfirmationLabel));
    public static string TxtPublishConfirmationLabel => GetString(nameof(TxtPublishConfirmationLabel));
    public static string NotifyUsersLabel => GetString(nameof(NotifyUsersLabel));
    public static string PublicationDateLabel => GetString(nameof(PublicationDateLabel));
    public static string RemoveEndDateLabel => GetString(nameof(RemoveEndDateLabel));
    public static string AddEndDateLabel => GetString(nameof(AddEndDateLabel));
    public static string NoAlertLabel => GetString(nameof(NoAlertLabel));
    /// <summary>
    /// The audience entries are plain text lookups; this class holds no audience values, only their
    /// labels.
    /// </summary>
    public static string AllUsers => GetString(nameof(AllUsers));
    public static string OnlyAdministrators => GetString(nameof(OnlyAdministrators));
    public static string AllUsersExceptExternals => GetString(nameof(AllUsersExceptExternals));
    public static string AllExternalUsers => GetString(nameof(AllExternalUsers));
    public static string PredefinedAudience => GetString(nameof(PredefinedAudience));
    public static string AudienceTitle => GetString(nameof(AudienceTitle));
    public static string AudienceSwitchLabel => GetString(nameof(AudienceSwitchLabel));
    public static string AudienceCreateButtonText => GetString(nameof(AudienceCreateButtonText));
    public static string AudienceLabel => GetString(nameof(AudienceLabel));
    /// <summary>
    /// The Sms entries are text only; nothing here inserts an amount or a count into them.
    /// </summary>
    public static string SmsSwitchLabel => GetString(nameof(SmsSwitchLabel));
    public static string SmsAccountAmountLabel => GetString(nameof(SmsAccountAmountLabel));
    public static string SmsCreditsLabel => GetString(nameof(SmsCreditsLabel));
    public static string SmsEstimateAmountLabel => GetString(nameof(SmsEstimateAmountLabel));
    public static string SmsWarningLabel => GetString(nameof(SmsWarningLabel));
    public static string SmsWarningUsersLabel => GetString(nameof(SmsWarningUsersLabel));
    /// <summary>
    /// A new key added to the Admin resource set stays unreachable through this class until a
    /// property with the same name is added.
    /// </summary>
    public static string AdminContentOriginalLinkLabel => GetString(nameof(AdminContentOriginalLinkLabel));
}

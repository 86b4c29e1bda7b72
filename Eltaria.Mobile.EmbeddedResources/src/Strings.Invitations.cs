/*
 * Maps each Invitations property to one key in the Strings.Invitations resources and returns that
 * key's text for the current UI culture. All properties go through the private GetString, so a
 * change there alters every lookup in the class at once. Each key is a string literal, and nothing
 * checks at build time that it exists. A misspelt or removed key makes its property return null at
 * run time instead of failing the build.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Each property reads its text from the Strings.Invitations resources on every access and
    /// caches nothing. If CurrentUICulture changes, the next read returns the new language. A value
    /// the UI already copied keeps the old language.
    /// </summary>
    public static class Invitations
    {
        /// <summary>
        /// Strings.Invitations here names a separate resource type reached through Strings, not
        /// this Invitations class, and its ResourceManager does the lookup. The call throws
        /// InvalidOperationException if the entry under a key is not a string. It throws
        /// ArgumentNullException for a null key, which no property here passes.
        /// </summary>
        private static string GetString(string value) => Strings.Invitations.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtListIsEmptyLabel => GetString("TxtListIsEmptyLabel");
        public static string TxtAllLabel => GetString("TxtAllLabel");
        public static string TxtInviteButton => GetString("TxtInviteButton");
        public static string TxtPageTitle => GetString("TxtPageTitle");
        public static string TxtEmailPlaceholder => GetString("TxtEmailPlaceholder");
        /// <summary>
        /// TxtAlreadyAcceptedOn and TxtAlreadyAcceptedPrefix are separate keys; any joining of them
        /// with other text happens in the caller.
        /// </summary>
        public static string TxtAlreadyAcceptedOn => GetString("TxtAlreadyAcceptedOn");
        public static string TxtAlreadyAcceptedPrefix => GetString("TxtAlreadyAcceptedPrefix");
        public static string TxtInvitedByLabel => GetString("TxtInvitedByLabel");
        public static string TxtAdminInvitationLabel => GetString("TxtAdminInvitationLabel");
        public static string TxtExternalUserLabel => GetString("TxtExternalUserLabel");
        public static string TxtLastSentOnLabel => GetString("TxtLastSentOnLabel");
        public static string TxtStateLabel => GetString("TxtStateLabel");
        public static string TxtCancelReminderButton => GetString("TxtCancelReminderButton");
        public static string TxtResendButtonLabel => GetString("TxtResendButtonLabel");
        public static string TxtContactsTitleLabel => GetString("TxtContactsTitleLabel");
        public static string TxtContactsErrorMessageLabel => GetString("TxtContactsErrorMessageLabel");
        public static string TxtInvitedOnLabel => GetString("TxtInvitedOnLabel");
        public static string TxtConfirmCancelRemindersLabel => GetString("TxtConfirmCancelRemindersLabel");
        public static string TxtInvitationFromEmailLabel => GetString("TxtInvitationFromEmailLabel");
        public static string TxtInvitationOrLabel => GetString("TxtInvitationOrLabel");
        public static string TxtInvitationFromContactsLabel => GetString("TxtInvitationFromContactsLabel");
        public static string TxtConfirmMessageLabel => GetString("TxtConfirmMessageLabel");
        public static string TxtConfirmButton => GetString("TxtConfirmButton");
        /// <summary>
        /// TxtCancelButton shares its name with LiveStrings.TxtCancelButton but reads this class's
        /// resources, so the two can hold different text.
        /// </summary>
        public static string TxtCancelButton => GetString("TxtCancelButton");
        public static string TxtSecurityLabel => GetString("TxtSecurityLabel");
        public static string TxtReminderLabel => GetString("TxtReminderLabel");
        public static string TxtSentOnLabel => GetString("TxtSentOnLabel");
        public static string TxtNextReminderLabel => GetString("TxtNextReminderLabel");
        public static string TxtRemindersListLabel => GetString("TxtRemindersListLabel");
        public static string TxtEmailsSentListLabel => GetString("TxtEmailsSentListLabel");
        public static string TxtAcceptedInvitationLabel => GetString("TxtAcceptedInvitationLabel");
        /// <summary>
        /// The state labels for accepted, sent, cancelled, cancelled-already-member, expired and
        /// pending are six separate keys; this class maps no state value to any of them.
        /// </summary>
        public static string TxtSentInvitationLabel => GetString("TxtSentInvitationLabel");
        public static string TxtCancelledInvitationAlreadyMemberLabel => GetString("TxtCancelledInvitationAlreadyMemberLabel");
        public static string TxtCancelledInvitationLabel => GetString("TxtCancelledInvitationLabel");
        public static string TxtExpiredInvitationLabel => GetString("TxtExpiredInvitationLabel");
        public static string TxtPendingInvitationLabel => GetString("TxtPendingInvitationLabel");
        /// <summary>
        /// The three error keys below are independent of the state labels above, even where they
        /// name the same state.
        /// </summary>
        public static string TxtInvitationAlreadyValidatedError => GetString("TxtInvitationAlreadyValidatedError");
        public static string TxtInvitationCancelledError => GetString("TxtInvitationCancelledError");
        public static string TxtInvitationExpiredError => GetString("TxtInvitationExpiredError");
    }
}

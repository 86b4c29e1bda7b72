/*
 * Holds the member administration texts: tab titles, success and error messages for toggling admin
 * rights or activation, confirmation prompts and buttons, and the sort option labels. Each
 * property calls the private GetString with its own key, so every read is a separate resource
 * lookup and no property depends on another.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Reads from the Strings.MembersStrings resources with CurrentUICulture at the time of the
    /// call. A missing key gives null.
    /// </summary>
    public static class MembersStrings
    {
        /// <summary>
        /// Strings.MembersStrings is the resource type reached through Strings, distinct from this
        /// class despite the shared name. GetString throws InvalidOperationException if the entry
        /// under a key is not a string.
        /// </summary>
        private static string GetString(string value) => Strings.MembersStrings.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtMembersLoadingErrorLabel => GetString("TxtMembersLoadingErrorLabel");
        public static string TxtMembersTabLabel => GetString("TxtMembersTabLabel");
        public static string TxtInvitationsTabLabel => GetString("TxtInvitationsTabLabel");
        /// <summary>
        /// The admin and activation toggles each have a success key and an error key; choosing
        /// between them is up to the caller.
        /// </summary>
        public static string TxtToggleUserAdminSuccessLabel => GetString("TxtToggleUserAdminSuccessLabel");
        public static string TxtToggleUserActivationSuccessLabel => GetString("TxtToggleUserActivationSuccessLabel");
        public static string TxtToggleUserAdminErrorLabel => GetString("TxtToggleUserAdminErrorLabel");
        public static string TxtToggleUserActivationErrorLabel => GetString("TxtToggleUserActivationErrorLabel");
        public static string TxtConfirmAdminRightsLabel => GetString("TxtConfirmAdminRightsLabel");
        public static string TxtConfirmUserDeactivationLabel => GetString("TxtConfirmUserDeactivationLabel");
        /// <summary>
        /// The Yes and No confirmation texts are keys of their own, separate from the confirm and
        /// cancel buttons in Invitations.
        /// </summary>
        public static string TxtConfirmYesLabel => GetString("TxtConfirmYesLabel");
        public static string TxtConfirmNoLabel => GetString("TxtConfirmNoLabel");
        public static string TxtRegisteredOnLabel => GetString("TxtRegisteredOnLabel");
        public static string TxtLastActivityLabel => GetString("TxtLastActivityLabel");
        public static string TxtDisabledOnLabel => GetString("TxtDisabledOnLabel");
        public static string TxtDisableButton => GetString("TxtDisableButton");
        public static string TxtActivateButton => GetString("TxtActivateButton");
        public static string TxtPromoteAdminButton => GetString("TxtPromoteAdminButton");
        public static string TxtPublicProfileButton => GetString("TxtPublicProfileButton");
        public static string TxtRevokeAdminButton => GetString("TxtRevokeAdminButton");
        public static string TxtSearchMemberPlaceholder => GetString("TxtSearchMemberPlaceholder");
        public static string TxtNoMemberLabel => GetString("TxtNoMemberLabel");
        /// <summary>
        /// The sort labels come in Asc and Desc pairs for name, registration, last activity and
        /// disabled, eight keys in all.
        /// </summary>
        public static string TxtSortByNameAscLabel => GetString("TxtSortByNameAscLabel");
        public static string TxtSortByNameDescLabel => GetString("TxtSortByNameDescLabel");
        public static string TxtSortByRegistrationAscLabel => GetString("TxtSortByRegistrationAscLabel");
        public static string TxtSortByRegistrationDescLabel => GetString("TxtSortByRegistrationDescLabel");
        public static string TxtSortByLastActivityAscLabel => GetString("TxtSortByLastActivityAscLabel");
        public static string TxtSortByLastActivityDescLabel => GetString("TxtSortByLastActivityDescLabel");
        public static string TxtSortByDisabledAscLabel => GetString("TxtSortByDisabledAscLabel");
        public static string TxtSortByDisabledDescLabel => GetString("TxtSortByDisabledDescLabel");
        /// <summary>
        /// TxtResultsLabel and TxtResultLabel differ only by the s; this class does not pick
        /// between them by count.
        /// </summary>
        public static string TxtResultsLabel => GetString("TxtResultsLabel");
        public static string TxtResultLabel => GetString("TxtResultLabel");
        public static string TxtSendMailButton => GetString("TxtSendMailButton");
    }
}

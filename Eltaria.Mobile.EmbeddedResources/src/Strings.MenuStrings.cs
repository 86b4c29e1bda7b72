/*
 * Provides the side menu's entry labels and header texts, and every property reads its key from
 * the Strings.Menu resources through the private GetString. The class is named MenuStrings but the
 * resource type is Strings.Menu, so a key must be looked for in the Menu resources. Each read uses
 * the culture current at that call, so a menu built once keeps the texts of the culture it was
 * built in.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class MenuStrings
    {
        /// <summary>
        /// The lookup falls back from CurrentUICulture through its parent cultures to the neutral
        /// resources, and returns null if none of them has the key.
        /// </summary>
        private static string GetString(string value) => Strings.Menu.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string MenuEntryHome => GetString("MenuEntryHome");
        public static string MenuEntryAbout => GetString("MenuEntryAbout");
        public static string MenuEntryChallenges => GetString("MenuEntryChallenges");
        public static string MenuEntrySMC => GetString("MenuEntrySMC"); 
        public static string MenuEntryMembers => GetString("MenuEntryMembers");        
        public static string MenuEntryWallOfFame => GetString("MenuEntryWallOfFame");
        public static string MenuEntryCompetition => GetString("MenuEntryCompetition");
        public static string MenuEntryRugbyCompetition => GetString("MenuEntryRugbyCompetition");
        public static string MenuEntryContentModeration => GetString("MenuEntryContentModeration");        
        public static string MenuEntryDashboard => GetString("MenuEntryDashboard");
        public static string MenuEntryLeaderboard => GetString("MenuEntryLeaderboard");
        public static string MenuEntryMyAccount => GetString("MenuEntryMyAccount");
        public static string MenuEntryMyActivity => GetString("MenuEntryMyActivity");
        public static string MenuEntryMyBadges => GetString("MenuEntryMyBadges");
        public static string MenuEntryMyContent => GetString("MenuEntryMyContent");
        public static string MenuEntryNewsfeed => GetString("MenuEntryNewsfeed");
        public static string MenuEntryNotifications => GetString("MenuEntryNotifications");
        public static string MenuEntrySettings => GetString("MenuEntrySettings");
        public static string MenuEntryInvitations => GetString("MenuEntryInvitations");
        public static string MenuEntrySignOut => GetString("MenuEntrySignOut");
        /// <summary>
        /// TxtMenuHeaderPoints and TxtMenuHeaderPoint are two keys differing only by the s; nothing
        /// here chooses one from a points count.
        /// </summary>
        public static string TxtMenuHeaderPoints => GetString("TxtMenuHeaderPoints");
        public static string TxtMenuHeaderPoint => GetString("TxtMenuHeaderPoint");
        public static string MenuEntryChangeCompany => GetString("MenuEntryChangeCompany");
        public static string MenuEntryChannels => GetString("MenuEntryChannels");
        public static string TxtMenuHeaderRankLabel => GetString("TxtMenuHeaderRankLabel");
        /// <summary>
        /// MenuEntryMyInvitations and MenuEntryInvitations, and the admin variants below, are
        /// separate keys that can carry different wording.
        /// </summary>
        public static string MenuEntryMyInvitations => GetString("MenuEntryMyInvitations");
        /// <summary>
        /// MenuEntryAdmin and MenuEntryHideAdmin are distinct keys; switching the label between
        /// them is left to the menu code.
        /// </summary>
        public static string MenuEntryAdmin => GetString("MenuEntryAdmin");
        public static string MenuEntryHideAdmin => GetString("MenuEntryHideAdmin");
        public static string MenuEntryAdminMembers => GetString("MenuEntryAdminMembers");
        public static string MenuEntryAdminInvitations => GetString("MenuEntryAdminInvitations");
        /// <summary>
        /// MenuAdminHeaderLabel breaks the MenuEntry prefix pattern but is looked up the same way.
        /// </summary>
        public static string MenuAdminHeaderLabel => GetString("MenuAdminHeaderLabel");
        public static string MenuEntryMyTrees => GetString("MenuEntryMyTrees");
        public static string MenuEntryChat => GetString("MenuEntryChat");
        public static string MenuEntryDocumentRepository => GetString("MenuEntryDocumentRepository");
        public static string MenuEntryQuietHours => GetString("MenuEntryQuietHours");
        /// <summary>
        /// TxtChallengeInProgress and TxtChallengeIncoming sit in the Menu resources, apart from
        /// the in-progress and incoming labels in LiveStrings.
        /// </summary>
        public static string TxtChallengeInProgress => GetString("TxtChallengeInProgress");
        public static string TxtChallengeIncoming => GetString("TxtChallengeIncoming");
        public static string MenuEntryAlerts => GetString("MenuEntryAlerts");
        public static string MenuEntryMyApps => GetString("MenuEntryMyApps");
        public static string MenuEntryMyRequests => GetString("MenuEntryMyRequests");
        public static string MenuEntryContact => GetString("MenuEntryContact");
        /// <summary>
        /// A new entry follows the same pattern: its string literal must match a key added to the
        /// Menu resources, or the property returns null.
        /// </summary>
        public static string MenuEntrySchedules => GetString("MenuEntrySchedules");
    }
}

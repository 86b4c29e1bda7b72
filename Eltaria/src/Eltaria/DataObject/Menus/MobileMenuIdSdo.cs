/*
 * Identifiers of mobile menu entries: admin and front entries first, then the MenuEntry ones.
 */
namespace Eltaria.DataObject.Menus
{
    public enum MobileMenuIdSdo
    {
        /// <summary>
        /// Numbers are explicit, so reordering members leaves each entry's value unchanged.
        /// </summary>
        MobileAdminAnalytics = 0,
        MobileAdminContent = 1,
        MobileAdminUsers = 2,
        MobileAdminInvitation = 3,
        MobileAdminAlerts = 4,
        MobileFrontWallOfFame = 5,
        MobileFrontMediaLibrary = 6,
        MenuEntryCertificationLevel = 7,
        MenuEntryCertifyMember = 8,
        MenuEntryConfigureApp = 9,
        MenuEntryCreateChallenge = 10,
        MenuEntryCreateCompetition = 11
    }
}

/*
 * Gives each menu entry a fixed number, from Home at 0 to Diary at 34. Explicit numbers keep each
 * value stable even if the members are reordered. The Admin entries sit at 20 to 23 and Chat sits
 * at 25.
 */
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    public enum MenuEntryTypeEnum
    {
        /// <summary>
        /// Zero, so an unset value of this type means Home.
        /// </summary>
        Home = 0,
        Leaderboard = 1,
        Notifications = 2,
        NewsFeed = 3,
        MyContents = 4,
        UserPublishedPosts = 5,
        ContentModeration = 6,
        MyActivity = 7,
        MyBadges = 8,
        Challenges = 9,
        SMC = 10,
        Settings = 11,
        About = 12,
        Signout = 13,
        MyAccount = 14,
        AddContent = 15,
        ChangeCompany = 16,
        Competition = 17,
        Members = 18,
        Invitations = 19,
        Admin = 20,
        HideAdmin = 21,
        AdminMembers = 22,
        AdminInvitations = 23,
        MyTrees = 24,
        Chat = 25,
        DocumentRepository = 26,
        NotificationsSettings = 27,
        Dashboard = 28,
        Alerts = 29,
        MyApps = 30,
        MyRequests = 31,
        WallOfFame = 32,
        ContactUs = 33,
        Diary = 34
    }
}

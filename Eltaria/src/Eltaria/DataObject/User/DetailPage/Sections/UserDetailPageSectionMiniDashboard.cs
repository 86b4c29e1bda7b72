/*
 * Mini dashboard section of a user detail page, giving counts of scheduled shares, posts waiting
 * validation and pending invitations.
 */
namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionMiniDashboard
        : UserDetailPageSectionSdo
    {
        public int NbScheduledShares { get; set; }
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.MiniDashboard;
        public int NbPostsWaitingValidation { get; set; }
        public int NbPendingInvitations { get; set; }
    }
}

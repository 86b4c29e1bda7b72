/*
 * Social accounts section of a user detail page, listing accounts under the SocialAccount key,
 * with a flag for viewing one's own section.
 */
using Eltaria.DataObject.SocialAccount;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionListSocialAccountsSdo
        : UserDetailPageSectionListSdo<UserSocialAccountSdo>
    {
        //Edit
        public bool AskingUserDisplayHisOwnSection { get; set; }

        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.SocialAccount;
    }
}

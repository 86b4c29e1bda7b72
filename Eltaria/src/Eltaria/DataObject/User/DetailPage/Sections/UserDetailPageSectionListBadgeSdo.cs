/*
 * Badge section of a user detail page, listing the user's badges under the Badge key.
 */
using Eltaria.DataObject.Badge;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionListBadgeSdo
        : UserDetailPageSectionListSdo<MyBadgeSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Badge;
    }
}

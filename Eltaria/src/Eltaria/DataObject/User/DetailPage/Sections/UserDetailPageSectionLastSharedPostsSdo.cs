/*
 * Section listing a user's last shared posts as post objects, under the LastSharedPosts key.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionLastSharedPostsSdo
    : UserDetailPageSectionListSdo<EltariaPostSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.LastSharedPosts;
    }
}

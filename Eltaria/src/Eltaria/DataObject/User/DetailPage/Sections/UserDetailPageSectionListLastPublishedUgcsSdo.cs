/*
 * Section listing a user's last published Ugc posts as post objects, under the Ugc key.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionListLastPublishedUgcsSdo
        : UserDetailPageSectionListSdo<EltariaPostSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Ugc;
    }
}

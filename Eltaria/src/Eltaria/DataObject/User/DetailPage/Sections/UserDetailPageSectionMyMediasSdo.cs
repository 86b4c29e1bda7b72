/*
 * Media section of a user detail page, holding the user's media items as a list under the MyMedias
 * key.
 */
using System.Collections.Generic;
using Eltaria.DataObject.User.DetailPage.Sections.MyMedias;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionMyMediasSdo : UserDetailPageSectionSdo
    {
        public List<MyMediaInfosSdo> Medias { get; set; }

        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.MyMedias;
    }
}

/*
 * Trees section of a user detail page: a list of trees plus the tree count and CO2 in tons.
 */
using Eltaria.DataObject.Forest;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionTreesSdo : UserDetailPageSectionListSdo<TreeSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Trees;
        public int TreeCount { get; set; }
        public double CO2Tons { get; set; }
    }
}

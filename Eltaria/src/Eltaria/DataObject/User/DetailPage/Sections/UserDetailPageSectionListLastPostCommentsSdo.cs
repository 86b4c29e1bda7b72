/*
 * Section listing a user's latest post comments as comment details, under the Comment key.
 */
using Eltaria.DataObject.Post.Comment;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionListLastPostCommentsSdo
        : UserDetailPageSectionListSdo<PostCommentDetailSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Comment;
    }
}

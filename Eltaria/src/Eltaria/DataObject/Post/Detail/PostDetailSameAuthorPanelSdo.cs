/*
 * Panel listing other posts under an author's full name.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public class PostDetailSameAuthorPanelSdo
    {
        public string AuthorFullname { get; set; }
        public PostDetailSameAuthorPostSdo[] Posts { get; set; }
    }
}

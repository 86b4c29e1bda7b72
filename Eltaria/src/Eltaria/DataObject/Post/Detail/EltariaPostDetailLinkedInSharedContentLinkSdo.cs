/*
 * Title, description and thumbnail of a link shared through LinkedIn content.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public class EltariaPostDetailLinkedInSharedContentLinkSdo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Thumbnail { get; set; }
    }
}

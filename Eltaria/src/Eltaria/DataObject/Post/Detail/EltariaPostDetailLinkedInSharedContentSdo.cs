/*
 * LinkedIn shared content of a post, pairing the sharing user's data and the link data with a URL.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public class EltariaPostDetailLinkedInSharedContentSdo
    {
        public EltariaPostDetailLinkedInSharedContentUserSdo UserData { get; set; }
        public EltariaPostDetailLinkedInSharedContentLinkSdo LinkData { get; set; }
        public string Url { get; set; }

    }
}

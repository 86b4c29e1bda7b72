/*
 * Username and comment of the user who shared LinkedIn content.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public class EltariaPostDetailLinkedInSharedContentUserSdo
    {
        public string Username { get; set; }
        public string Comment { get; set; }
    }
}

/*
 * Document part of an imported post: its page count and title.
 */
namespace Eltaria.DataObject.SocialNetwork.Ugc
{
    public class SocialNetworkUgcPostDocumentSdo
    {
        public SocialNetworkUgcPostDocumentSdo()
        {
        }

        public int TotalPages { get; set; }
        public string Title { get; set; }
    }
}

/*
 * Pairs an embedder code with the text shown for it.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Embedded
{
    public class EmbedderListItem
    {
        public SocialNetworkNameSdo EmbedderCode { get; set; }
        public string DisplayName { get; set; }
    }
}

/*
 * Message details carried in ExternalSearchResult.MessageInformations: sender, categories, read
 * state and attachment count.
 */
using Eltaria.DataObject.SharepointFolders;

namespace Eltaria.DataObject.ExternalSearch.MS365
{
    public class MS365MessageSdo
    {
        public BasicUserInfo From { get; set; }
        public string[] Categories { get; set; }
        public bool IsRead { get; set; }
        public int NbAttachment { get; set; }
    }
}

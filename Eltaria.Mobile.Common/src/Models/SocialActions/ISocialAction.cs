/*
 * Describes one social action through its source post, target network and action kind, all
 * settable.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Common.Models.SocialActions
{
    public interface ISocialAction
    {
        EltariaPostSdo SourcePost { get; set; }
        SocialNetworkNameSdo TargetNetworkType { get; set; }
        SocialActionTypeEnum Type { get; set; }
    }
}

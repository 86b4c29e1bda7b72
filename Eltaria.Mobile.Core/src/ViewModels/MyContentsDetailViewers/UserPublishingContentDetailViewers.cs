/*
 * Holds the per-network detail viewers, keyed by social network name.
 */
using System.Collections.Generic;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers
{
    internal class UserPublishingContentDetailViewers
    {
        public Dictionary<SocialNetworkNameSdo, UserPublishingContentDetailViewer> Viewers { get; set; }
    }
}

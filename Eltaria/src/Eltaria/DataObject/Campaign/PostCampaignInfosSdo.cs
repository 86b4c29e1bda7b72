/*
 * Adds a post id to the campaign infos, for a campaign tied to one post.
 */
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Campaign
{
    public class PostCampaignInfosSdo : CampaignInfosSdo
    {
        public Guid PostId { get; set; }
    }
}

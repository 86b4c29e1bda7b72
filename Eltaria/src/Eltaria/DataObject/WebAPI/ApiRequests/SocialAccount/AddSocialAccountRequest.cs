/*
 * Carries the values a caller sends to add a social account: the network, identifying and
 * descriptive strings, optional RSS feed details, the target channel ids and a set of boolean
 * switches. It holds no logic, and every member is a settable property.
 */
using Eltaria.DataObject.Social.Rss;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialAccount
{
    public class AddSocialAccountRequest
    {
        public SocialNetworkNameSdo SocialNetwork { get; set; }

        public string Url { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string AccountId { get; set; }

        public string Description { get; set; }

        public string Picture { get; set; }

        public string Key { get; set; }

        public string Title { get; set; }

        public string Source { get; set; }

        public RssFeedInfosSdo RssFeedInfos { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so code reading a request built without
        /// channel ids can iterate it directly.
        /// </summary>
        public List<Guid> ChannelIds { get; set; } = new List<Guid>();

        public bool SourceUpdated { get; set; }
        public string Culture { get; set; }
        public bool IsModerated { get; set; }
        public bool IsOfficial { get; set; }
        public bool IsShareEnabled { get; set; }
        public bool IsNewsletterEnabled { get; set; }
        public bool IsUserCardShareEnable { get; set; }
    }
}

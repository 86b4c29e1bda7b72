/*
 * Carries the full view of one social account: identifiers, display text, culture, linked channel
 * Guids, moderation and sharing flags, and RSS feed details. It has no behaviour. No property is
 * initialized, so ChannelIds and RssFeedInfos stay null until assigned.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Social.Rss;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountDetailedSdo
    {
        public Guid Id { get; set; }
        public SocialNetworkNameSdo SocialNetwork { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public string Source { get; set; }
        public string AccountId { get; set; }
        public string DisplayName { get; set; }
        public string Url { get; set; }
        public List<Guid> ChannelIds { get; set; }
        public string Culture { get; set; }
        public bool IsModerated { get; set; }
        public bool IsOfficial { get; set; }
        public bool IsShareEnabled { get; set; }
        public bool IsNewsletterEnabled { get; set; }
        public bool IsUserCardShareEnable { get; set; }
        public RssFeedInfosSdo RssFeedInfos { get; set; }
    }
}

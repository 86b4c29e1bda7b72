/*
 * Admin list row for a company page: active and stopped flags, a nullable stop type with its
 * label, the link, account id, display name, page admin info and channels.
 */
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Social.Api;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.SocialAccount.CompanyPage
{
    public class AdminCompanyPageItemSdo
    {
        public Guid Id { get; set; }
        public bool IsActive { get; set; }
        public bool IsStopped { get; set; }
        public SocialAccountStopTypeSdo? StopType { get; set; }
        public string StopTypeLabel { get; set; }
        public string Link { get; set; }
        public string AccountId { get; set; }
        public string DisplayName { get; set; }
        public List<PageAdminUserInfosSdo> PageAdminUserInfosSdo { get; set; }
        public List<ChannelLightSdo> Channels { get; set; }
        /// <summary>
        /// False when Channels is null or empty, and true otherwise.
        /// </summary>
        public bool HasChannels => Channels?.Any() == true;
    }
}

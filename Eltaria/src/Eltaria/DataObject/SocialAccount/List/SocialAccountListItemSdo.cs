/*
 * Row data for the social account list. Each account item carries its network, names, status and
 * sharing flags, link, culture, channels and original company, and the two small types that follow
 * describe those channels and companies.
 */
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountListItemSdo
    {
        public Guid Id { get; set; }
        public SocialNetworkNameSdo SocialNetwork { get; set; }
        public string AccountName { get; set; }
        public string AccountDisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsStopped { get; set; }
        /// <summary>
        /// Null when no stop type is set; GetLabelTradKey in SocialAccountStopTypeSdoExtensions
        /// maps a value to its label key.
        /// </summary>
        public SocialAccountStopTypeSdo? StopType { get; set; }
        public string Link { get; set; }
        public IEnumerable<SocialAccountChannelSdo> Channels { get; set; }
        public bool IsInNewsletter { get; set; }
        public bool IsShareable { get; set; }
        public bool IsOfficial { get; set; }
        public bool IsModerated { get; set; }
        public string CultureCode { get; set; }
        public string CultureLabel { get; set; }
        public SocialAccountCompanySdo OriginalCompany { get; set; }
    }

    public class SocialAccountChannelSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsCrossOrg { get; set; }
        /// <summary>
        /// DisplayColor is only a flag, while Color holds the color string.
        /// </summary>
        public bool DisplayColor { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// Held as a char, so it is '\0' when not set.
        /// </summary>
        public char FirstLetter { get; set; }
    }

    public class SocialAccountCompanySdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Permalink { get; set; }
    }
}

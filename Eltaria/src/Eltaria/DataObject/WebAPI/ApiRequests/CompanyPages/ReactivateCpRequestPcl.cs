/*
 * Input for reactivating a Cp by SoaId, carrying the same network, culture and flags as
 * AddCpRequestPcl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.WebAPI.ApiRequests.CompanyPages
{
    public class ReactivateCpRequestPcl
    {
        /// <summary>
        /// Starts as an empty list, so consumers can enumerate it without a null check when the
        /// field is omitted.
        /// </summary>
        public List<string> Channels { get; set; } = new List<string>();
        public SocialNetworkNameSdo Network { get; set; }
        public Guid SoaId { get; set; }
        public string? Culture { get; set; }
        public bool IsModerated { get; set; }
        public bool IsOfficial { get; set; }
        public bool IsShareEnabled { get; set; }
        public bool IsNewsletterEnabled { get; set; }
        public bool IsUserCardShareEnable { get; set; }
	}
}

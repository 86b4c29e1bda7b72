/*
 * Input for adding a Cp on a social network: a key, target channels, a culture and flags for
 * moderation, official status, sharing, newsletter and user card sharing.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiRequests;

namespace Eltaria.DataObject.WebAPI.ApiRequests.CompanyPages
{
    public class AddCpRequestPcl
	{
		public AddCpRequestPcl() { }


		public SocialNetworkNameSdo Network { get; set; }
		public string? Key { get; set; }
		/// <summary>
		/// Unlike the reactivation request, Channels has no initializer and may stay null.
		/// </summary>
		public List<string>? Channels { get; set; }
		public string? Culture { get; set; }
		public bool IsModerated { get; set; }
		public bool IsOfficial { get; set; }
		public bool IsShareEnabled { get; set; }
		public bool IsNewsletterEnabled { get; set; }
		public bool IsUserCardShareEnable { get; set; }
	}
}

/*
 * Response bundling the option lists needed to add a social account: several network subsets, the
 * available cultures and the available channels. Four properties share the SocialNetworkNameSdo
 * element type and differ only in which subset the sender puts in each.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class SocialAccountAddDataResponse : ControllerResponsePcl
	{
		/// <summary>
		/// None of these sequences has an initializer, so any one a caller leaves unset is null
		/// rather than empty.
		/// </summary>
		public IEnumerable<SocialNetworkNameSdo> AvailableSocialNetworks
		{
			get; set;
		}

		public IEnumerable<SocialNetworkNameSdo> SocialNetworksNeedingAccountToken
		{
			get; set;
		}

		public IEnumerable<SocialNetworkNameSdo> SocialNetworksWithSourceEditable
		{
			get; set;
		}

		public IEnumerable<SocialNetworkNameSdo> SocialNetworksWithSourceKeyEditable
		{
			get; set;
		}

		public IEnumerable<LanguageSdo> AvailableCultures
		{
			get; set;
		}

		public IEnumerable<ChannelByOrgAndGroupSdo> AvailableChannels
		{
			get; set;
		}
	}
}

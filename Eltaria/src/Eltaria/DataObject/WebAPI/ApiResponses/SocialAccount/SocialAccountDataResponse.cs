/*
 * Response carrying the metadata for a social account list: inactivity thresholds per network,
 * filters, sortings, counts per network and limits.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialAccount.List;
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class SocialAccountDataResponse : ControllerResponsePcl
	{
		/// <summary>
		/// Unlike the lists below, this dictionary has no initializer and is null until set. Its
		/// keys are SocialNetworkNameSdo objects, so lookups depend on that type's equality.
		/// </summary>
		public Dictionary<SocialNetworkNameSdo, int> SocialNetworkInactivityThresholds
		{
			get; set;
		}

		public List<SocialAccountListAvailableFilterSdo> AvailableFilters
		{
			get; set;
		} = new List<SocialAccountListAvailableFilterSdo>();

		public List<SocialAccountListSortingFieldSdo> AvailableSortings
		{
			get; set;
		} = new List<SocialAccountListSortingFieldSdo>();

		public List<SocialAccountNetworkCountSdo> SocialNetworkCounts
		{
			get; set;
		} = new List<SocialAccountNetworkCountSdo>();

		public List<SocialAccountLimitSdo> SocialNetworkLimits
		{
			get; set;
		} = new List<SocialAccountLimitSdo>();
	}
}

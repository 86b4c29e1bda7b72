/*
 * Describes a social network with display, short and plain names, a double price and its
 * SocialNetworkNameSdo value.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.StatsV2
{
	public class SocialNetworkInfos
	{
		public string DisplayName { get; set; }

		public string ShortName { get; set; }

		public string Name { get; set; }

		public double Price { get; set; }

		public SocialNetworkNameSdo SocialNetwork { get; set; }
	}
}

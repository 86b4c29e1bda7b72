/*
 * Describes a social network by its SocialNetworkNameSdo value, its short and display names, and a
 * double price.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Stats.PaidMedia
{
	public class PaidMediaSocialNetworkSdo
	{
		public SocialNetworkNameSdo Value { get; set; }

		public string ShortName { get; set; }

		public string DisplayName { get; set; }

		public double Price { get; set; }
	}
}

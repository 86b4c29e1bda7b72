/*
 * Carries a username filter for a subscriber list, defaulting to an empty string.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class SubscribersRequestPcl
	{
		public string Username { get; set; } = string.Empty;
	}
}

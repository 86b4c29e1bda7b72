/*
 * Two flags that widen a channel list request.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel
{
	public class ChannelListRequestSdo
	{
		public bool InsertGlobalChannels { get; set; }
		public bool IncludeNotInAudience { get; set; }
	}
}

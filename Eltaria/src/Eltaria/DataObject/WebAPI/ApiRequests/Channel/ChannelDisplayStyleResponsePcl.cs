/*
 * Response that adds a channel display style to the shared controller response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel
{
	public class ChannelDisplayStyleResponsePcl : ControllerResponsePcl
	{
		public Eltaria.DataObject.Channel.ChannelDisplayStyle DisplayStyle { get; set; }
	}
}

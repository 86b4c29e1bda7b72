/*
 * Carries the display style to set as the default for channels.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class UpdateDefaultChannelStyleRequestPcl
	{
		public Eltaria.DataObject.Channel.ChannelDisplayStyle DisplayStyle { get; set; }
	}
}

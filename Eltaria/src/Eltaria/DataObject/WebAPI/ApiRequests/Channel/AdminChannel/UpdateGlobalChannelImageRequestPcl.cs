/*
 * Sets or clears a global channel image; a null MediaId means no media is given.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class UpdateGlobalChannelImageRequestPcl
	{
		public Guid ChannelId { get; set; }
		public Guid? MediaId { get; set; }
	}
}

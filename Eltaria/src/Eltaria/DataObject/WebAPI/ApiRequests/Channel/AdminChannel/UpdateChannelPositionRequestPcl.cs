/*
 * Carries a batch of channel moves, each a channel id with its target position. The list is null
 * when omitted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class UpdateChannelPositionRequestPcl
	{
		public List<MoveChannelRequest> MovedChannels { get; set; }
	}

	/// <summary>
	/// One entry of the batch, giving one channel its new position.
	/// </summary>
	public class MoveChannelRequest
	{
		public Guid ChaId { get; set; }
		public int Position { get; set; }
	}
}

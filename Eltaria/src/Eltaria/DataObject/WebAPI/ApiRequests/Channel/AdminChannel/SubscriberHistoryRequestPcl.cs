/*
 * Pairs a channel id with a user id to look up one subscriber's history.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class SubscriberHistoryRequestPcl
	{
		public Guid ChannelId { get; set; }
		public Guid UserId { get; set; }
	}
}

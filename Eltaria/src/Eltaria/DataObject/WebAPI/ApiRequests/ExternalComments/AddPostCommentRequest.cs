/*
 * Input for posting a comment on a post in a channel, with optional mentions, a short media
 * reference and action context.
 */
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.SocialNetwork.User;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class AddPostCommentRequest
	{
		public Guid ChannelId { get; set; }

		public Guid PotId { get; set; }
		public string? Comment { get; set; }
		public List<SocialNetworkUserSdo>? Mentions { get; set; }
		public string? MediaShort { get; set; }
		public ActionContextSdo? Context { get; set; }
	}
}

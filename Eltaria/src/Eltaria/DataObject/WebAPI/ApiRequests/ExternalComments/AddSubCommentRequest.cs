/*
 * Input for replying under an existing comment. It adds the parent comment's id and key to the
 * fields of a top-level comment.
 */
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.SocialNetwork.User;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class AddSubCommentRequest
	{
		public Guid ChannelId { get; set; }
		public Guid PotId { get; set; }
		public string? Comment { get; set; }
		public List<SocialNetworkUserSdo>? Mentions { get; set; }
		public string? MediaShort { get; set; }
		/// <summary>
		/// Identifies the parent comment by the id and key the external network assigns.
		/// </summary>
		public string? CommentId { get; set; }
		public string? CommentKey { get; set; }
		public ActionContextSdo? Context { get; set; }
	}
}

using Eltaria.DataObject.ApiClients;
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class LikePostCommentRequest
	{
		public Guid ChannelId { get; set; }

		public Guid PotId { get; set; }

		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }

		/// <summary>The comment key as given by the third-party social network. Required by Slack.</summary>
		public string? CommentKey { get; set; }

		/// <summary>
		/// ReactionType is a free-form nullable string. Context is optional and stays null when
		/// omitted.
		/// </summary>
		public string? ReactionType { get; set; }

		public ActionContextSdo? Context { get; set; }
	}
}

using Eltaria.DataObject.ApiClients;
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class LikeSubCommentRequest
	{
		public Guid ChannelId { get; set; }
		public Guid PotId { get; set; }
		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }
		/// <summary>The sub-comment ID as given by the third-party social network.</summary>
		public string? SubCommentId { get; set; }
		/// <summary>The sub-comment key as given by the third-party social network. Required by Slack.</summary>
		public string? SubCommentKey { get; set; }
		public string? ReactionType { get; set; }
		/// <summary>
		/// The same shape serves adding and removing a reaction. IsRemove defaults to false, so a
		/// body without it reads as not a removal.
		/// </summary>
		public bool IsRemove { get; set; }
		public ActionContextSdo? Context { get; set; }
	}
}

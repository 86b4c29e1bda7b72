using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class DeleteLikePostCommentRequest
	{
		public Guid PotId { get; set; }
		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }
		/// <summary>The comment key as given by the third-party social network. Required by Slack.</summary>
		public string? CommentKey { get; set; }
		/// <summary>
		/// A free-form nullable string, unlike AddReactionRequest, which uses a typed reaction
		/// value.
		/// </summary>
		public string? ReactionType { get; set; }
	}
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	/// <summary>
	/// Only the sub-comment carries a key here. The parent comment is named by CommentId alone.
	/// </summary>
	public class DeleteLikeSubCommentRequest
	{
		public Guid PotId { get; set; }
		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }
		/// <summary>The sub-comment ID as given by the third-party social network.</summary>
		public string? SubCommentId { get; set; }
		/// <summary>The sub-comment key as given by the third-party social network. Required by Slack.</summary>
		public string? SubCommentKey { get; set; }
		public string? ReactionType { get; set; }
	}
}

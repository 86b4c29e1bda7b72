using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	/// <summary>
	/// Sub-comment counterpart of DeletePostCommentRequest. The key travels with the sub-comment,
	/// not with CommentId.
	/// </summary>
	public class DeleteSubCommentRequest
	{
		public Guid PotId { get; set; }
		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }
		/// <summary>The sub-comment ID as given by the third-party social network.</summary>
		public string? SubCommentId { get; set; }
		/// <summary>The sub-comment key as given by the third-party social network. Required by Slack.</summary>
		public string? SubCommentKey { get; set; }
	}
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	/// <summary>
	/// Unlike the like requests, this carries no ChannelId or Context, only PotId and the comment
	/// identifiers.
	/// </summary>
	public class DeletePostCommentRequest
	{
		public Guid PotId { get; set; }
		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }
		/// <summary>The comment key as given by the third-party social network. Required by Slack.</summary>
		public string? CommentKey { get; set; }
	}
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class ListSubCommentsRequest
	{
		public Guid PotId { get; set; }
		/// <summary>The comment ID as given by the third-party social network.</summary>
		public string? CommentId { get; set; }
		/// <summary>The comment key as given by the third-party social network.</summary>
		public string? CommentKey { get; set; }
		/// <summary>
		/// Both are capped at 100, so 100 pages × 100 items = 10,000 sub-comments at most.
		/// </summary>
		[Range(1, 100)]
		public int Page { get; set; } = 1;
		[Range(1, 100)]
		public int Count { get; set; } = 20;
	}
}

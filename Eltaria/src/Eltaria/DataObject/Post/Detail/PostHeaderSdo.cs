/*
 * Header data of a post: source image, name and network, official flag, submission date, reaction
 * counts and the viewer's reaction, and like, bookmark, share, print and mail-share permissions.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Share;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Post.Detail
{
	public class PostHeaderSdo
	{
		public string HeaderImage { get; set; }
		public string HeaderName { get; set; }
		public string HeaderNetwork { get; set; }
		public string HeaderNetworkPostUrl { get; set; }
		public SocialNetworkNameSdo TileNetwork { get; set; }
		public string ExternalCompanyName { get; set; }
		public bool IsOfficial { get; set; }
		public DateTime SubmissionDate { get; set; }
		/// <summary>
		/// Counts keyed by reaction type; LikeCount, LikedType and HasLiked sit beside it, and
		/// nothing here keeps them consistent.
		/// </summary>
		public Dictionary<PostAndCommentReactionTypeSdo, int> ReactionsCountPerType { get; set; }
		public PostAndCommentReactionTypeSdo? LikedType { get; set; }
		public int LikeCount { get; set; }
		public bool HasLiked { get; set; }
		public bool HasBookmarked { get; set; }
		public bool HasShared { get; set; }
		public bool CanLike { get; set; }
		public bool CanBookmark { get; set; }
		public Guid? BookmarkId { get; set; }
		public bool CanPrint { get; set; }
		public ShareByMailLinkTypeSdo[] AllowedMailShareTypes { get; set; }
		public bool CanStartAsTime { get; set; }
		public bool CanHaveExternalComment { get; set; }
		public TileShareButtonInfosSdo ShareButtonInfos { get; set; }
	}

	/// <summary>
	/// Header for the detail page, used as EltariaPostDetailSdo.Header; it adds a share permission
	/// and the list of available actions.
	/// </summary>
	public class PostDetailHeaderSdo : PostHeaderSdo
	{
		public bool CanShare { get; set; }
		public IEnumerable<PostActionDetailSdo> AvailableActions { get; set; }
	}
}

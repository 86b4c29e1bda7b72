namespace Eltaria.DataObject.Content.Tiles.WrappedTiles
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Campaign;
    using Eltaria.DataObject.Post;
    using Eltaria.DataObject.Share;
    using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;

    /// <summary>
    /// Wall wrapper adding user-specific rights and state to a content tile; TileType is fixed by
    /// override.
    /// </summary>
    public class WallContentTileSdo : WrappedContentTileSdo
    {
        public WallContentTileSdo(ContentTileSdo tile) : base(tile)
        {
        }

        /// <summary>
        /// Expression-bodied, so whatever the base setter receives is ignored and this type always
        /// reports WallContentTile.
        /// </summary>
        public override WrappedContentTileDiscriminatorSdo TileType => WrappedContentTileDiscriminatorSdo.WallContentTile;

        public Guid[] ChannelIds { get; set; }

        public Guid[] CategoryIds { get; set; }

        public GridPostStatsSdo Stats { get; set; }

        public bool IsOfficial { get; set; }

        public bool CanBeBookmarked { get; set; }

        public bool IsBookmarked { get; set; }

        public bool IsBookmarkedUrl { get; set; }

        /// <summary>
        /// Expected to be set only when IsBookmarked is true; nothing here enforces that.
        /// </summary>
        public Guid? BookmarkId { get; set; }

        public bool CanBeLiked { get; set; }

        public bool CanBeCommented { get; set; }

        public bool CanBeShared { get; set; }

        public bool CanCopy { get; set; }

        public bool CanPrint { get; set; }

        /// <summary>
        /// CanHaveExternalComment true if user is manager or can share content and tile is linked to a basic post or a post full linkedin
        /// </summary>
        public bool CanHaveExternalComment { get; set; }

        /// <summary>
        /// List of actions to display in modal when you click the "..."
        /// </summary>
        public IEnumerable<PostActionDetailSdo> AvailableActions { get; set; }

        public IEnumerable<ShareByMailLinkTypeSdo> AllowedMailShareTypes { get; set; }

        public string EditUrl { get; set; }

        /// <summary>
        /// Carried as a string, not a number.
        /// </summary>
        public string AllowedAnalyticsVersion { get; set; }

        public bool IsPinned { get; set; }

        public bool IsMustRead { get; set; }

        #region Like and comment status
        /// <summary>
        /// Post viewed by current user
        /// </summary>
        public bool HasBeenRead { get; set; }

        /// <summary>
        /// <para>Post liked by currentUser</para>
        /// </summary>
        public bool HasBeenLiked { get; set; }

        /// <summary>
        /// <para>Current user reaction (based on liked)</para>
        /// </summary>
        public PostAndCommentReactionTypeSdo? MyReaction { get; set; }

        /// <summary>
        /// Like the other status flags, this is relative to the current user.
        /// </summary>
        public bool HasBeenCommented { get; set; }
        #endregion

        /// <summary>
        /// <para>Related client Campaign. Sent only for Client</para>
        /// </summary>
        public CampaignSdo Campaign { get; set; }

        /// <summary>
        /// Bare minimum for dynamique update
        /// Update details after read post creator
        /// </summary>
        public int AttachedFilesCount { get; set; }
    }
}

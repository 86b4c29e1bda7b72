/*
 * Holds one screen's toolbar state: 36 visibility flags and two counts. EltariaActionBarBuilder
 * fills one instance per chain and hands it out from Build. The class itself enforces no relation
 * between flags; any pairing comes only from the builder's view-model rules.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    /// <summary>
    /// Plain flag set read by the screen's toolbar; each flag defaults to false and each count to
    /// zero, so an unset button stays hidden.
    /// </summary>
    public class EltariaActionBar
    {
        public bool ShowEditMyEltariaButton { get; set; }
        public bool ShowAcceptMyEltariaButton { get; set; }
        public bool ShowSearchButton { get; set; }
        public bool ShowFacetsButton { get; set; }
        /// <summary>
        /// When set from a post view model, this flag and ShowArchiveButton are never both true,
        /// because each requires the other's view-model flag to be false.
        /// </summary>
        public bool ShowShareDeleteButton { get; set; }
        public bool ShowUserProfileSaveButton { get; set; }
        /// <summary>
        /// When derived from a post, this is true only if the post's state equals
        /// AWAITING_ELTARIA_CREATION.
        /// </summary>
        public bool ShowUgcSend { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowSendInviteButton { get; set; }
        public bool ShowMembersFiltersButton { get; set; }
        public bool ShowUgcNext { get; set; }
        public bool ShowEnableSelection { get; set; }
        public bool ShowFilesButton { get; set; }
        /// <summary>
        /// When derived from a post, this flag and ShowLikeOnButton split on whether the post is
        /// liked, so at most one is true. Explicit setter calls can still set both.
        /// </summary>
        public bool ShowLikeButton { get; set; }
        public bool ShowCommentButton { get; set; }
        public bool ShowShareButton { get; set; }
        public bool ShowLikeOnButton { get; set; }
        public bool ShowCommentOnButton { get; set; }
        public bool ShowShareOnButton { get; set; }
        /// <summary>
        /// Shown beside the like and comment buttons; they are set only through ShowLikeButton and
        /// ShowCommentButton.
        /// </summary>
        public int LikeNumber { get; set; }
        /// <summary>
        /// The builder stores this even when ShowCommentButton is false, just as it does for
        /// LikeNumber.
        /// </summary>
        public int CommentNumber { get; set; }
        public bool ShowSortButton { get; set; }
        /// <summary>
        /// When derived from BookmarkInfos, this flag and ShowBookmarkOffButton split on
        /// IsBookmarked and both need CanBeBookmarked, so at most one is true.
        /// </summary>
        public bool ShowBookmarkOnButton { get; set; }
        public bool ShowBookmarkOffButton { get; set; }
        public bool ShowSendToChatButton { get; set; }
        public bool ShowInfoButton { get; set; }
        public bool ShowNextLabel { get; set; }
        public bool ShowCreateGroupLabel { get; set; }
        public bool ShowChatInfoButton { get; set; }
        public bool ShowCommentChatToLabel { get; set; }
        public bool ShowArchiveButton { get; set; }
        public bool ShowChangeLabel { get; set; }
        public bool ShowDeleteLabel { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowChatButton { get; set; }
        public bool ShowKudoButton { get; set; }
        public bool ShowCalendarButton { get; set; }
        public bool ShowDownloadButton { get; set; }
    }
}

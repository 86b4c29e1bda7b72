/*
 * Carries the data for the paged post screen. One page shows the post's detail and the other its
 * comments. PrepareImpl keeps the PostNavigation object whole so the screen can build both pages
 * from it. ShouldShowCommentsOnStart tells the screen which page to open first.
 * PostNavigation.Create is the usual way to fill that object: only the post and its bookmark are
 * required.
 */
using System;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// A post's detail and its comments as two pages side by side: the screen builds the post detail
    /// page and, when the post can have comments, the comments page from Navigation, and starts on
    /// the comments when asked to.
    /// </summary>
    public class PostDetailPagerViewModel : BaseViewModel<PostDetailPagerViewModel.PostNavigation>
    {
        /// <summary>
        /// Kept whole because the pages read several of its fields: post, bookmark, category,
        /// channel and the start flags.
        /// </summary>
        public PostNavigation Navigation { get; private set; }

        /// <summary>
        /// False when no navigation was given, so the pager then starts on the post detail page.
        /// </summary>
        public bool ShouldShowCommentsOnStart => Navigation?.ShowCommentsOnStart == true;

        protected override void PrepareImpl(PostNavigation parameter)
        {
            Navigation = parameter;
        }

        public class PostNavigation
        {
            public EltariaPostSdo Post { get; set; }
            public Guid? CategoryId { get; set; }
            public PublicationInfos PublishInfos { get; set; }
            public Guid? ChannelId { get; set; }
            public bool ShowGalleryOnStart { get; set; }
            public bool ShowCommentsOnStart { get; set; }
            public BookmarkViewModel BookmarkInfos { get; set; }
            public bool FromMyContents { get; set; }
            public bool IsMandatory { get; set; }

            /// <summary>
            /// Every optional argument defaults to null or false. For example, Create(post,
            /// bookmark, showCommentsOnStart: true) yields a navigation with no category, channel
            /// or publication info that opens on the comments page.
            /// </summary>
            public static PostNavigation Create(EltariaPostSdo post, BookmarkViewModel bookmarkInfos,
                PublicationInfos publishInfos = null, Guid? categoryId = null, Guid? channelId = null,
                bool showGalleryOnStart = false, bool showCommentsOnStart = false,
                bool fromMyContents = false, bool isMandatory = false)
            {
                return new PostNavigation
                {
                    Post = post,
                    BookmarkInfos = bookmarkInfos,
                    PublishInfos = publishInfos,
                    CategoryId = categoryId,
                    ChannelId = channelId,
                    ShowGalleryOnStart = showGalleryOnStart,
                    ShowCommentsOnStart = showCommentsOnStart,
                    FromMyContents = fromMyContents,
                    IsMandatory = isMandatory
                };
            }
        }
    }
}

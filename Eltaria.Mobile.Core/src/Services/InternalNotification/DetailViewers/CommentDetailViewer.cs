/*
 * Opens the screen for a comment notification. It reads post_id from the click-action metadata,
 * fetches that post through PostService, then publishes a message to hide the admin display and
 * navigates according to the post type. ShowDetail awaits the fetch before calling ShowDetailImpl,
 * so if the fetch throws, no message is published and no navigation starts.
 */
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.SdoExtends;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers {
    internal class CommentDetailViewer : NotificationDetailViewer {

        /// <summary>
        /// The post is fetched before any UI change. A missing or malformed post_id throws here,
        /// and ct only covers this fetch.
        /// </summary>
        public override async Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            var post = await LoadPost(notification.NotificationClickAction.Metadatas, ct);
            await ShowDetailImpl(post, notification.NotificationClickAction.Metadatas);
        }

        /// <summary>
        /// The method is not async and returns the Navigate task directly. ShowDetail's await
        /// therefore completes when the chosen navigation completes.
        /// </summary>
        private Task ShowDetailImpl(EltariaPostSdo post, IDictionary<string, string> metadatas) {
            // This message is published synchronously before either navigation starts, on both the
            // live and non-live branches.
            EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, false));
            // Live posts open the live screen built from LiveInfos. All other post types open the
            // post detail screen.
            if (post.PostSocType != PostSocTypeSdo.live) {
                // The post view model receives this viewer's type as its second argument. Both
                // Guid arguments are default(Guid), and the bookmark view model is built from the
                // same post.
                return NavigationService.Instance.Navigate<PostDetailV2ViewModel, PostDetailV2ViewModel.PostNavigation, MyContentPostResult>(PostDetailV2ViewModel.PostNavigation.Create(post.ToPostMoblockViewModel(null, typeof(CommentDetailViewer)),
                                                                                                                                                                                   default(Guid), null,
                                                                                                                                                                                   default(Guid), false, new BookmarkViewModel(post),
                                                                                                                                                                                   false, true));
            }
            else {
                // LiveInfos is passed through as fetched. It is not checked for null here.
                var liveDetailViewModel = new LiveDetailViewModel.Navigation(post.LiveInfos);
                return NavigationService.Instance.Navigate<LiveDetailViewModel, LiveDetailViewModel.Navigation>(liveDetailViewModel);
            }
        }

        private async Task<EltariaPostSdo> LoadPost(IDictionary<string, string> metadatas, CancellationToken ct) {
            // new Guid accepts the standard string forms, for example 32 hex digits with or
            // without hyphens, or wrapped in braces.
            var postId = new Guid(metadatas["post_id"]);
            return await PostService.Instance.GetByIdAsync(postId, ct);
        }
    }
}

/*
 * Handles a post-moderation notification by reading the post_id metadata and, only when the
 * current user's profile can moderate content, publishing a message that switches the admin
 * display on for that post. Any exception is logged and swallowed, and an already completed task
 * is returned.
 */
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Posts;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers {
    internal class AdminPostDetailViewer : NotificationDetailViewer {
        public override Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            try {
                var sPostId = notification?.NotificationClickAction?.Metadatas?["post_id"];
                // A null anywhere in the notification chain leaves postId as Guid.Empty, while a
                // malformed id throws into the catch below.
                var postId = sPostId != null ? new Guid(sPostId) : Guid.Empty;
                if (EltariaApp.Instance.CurrentUserProfile.CanModerateContent) {
                    EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, true) {
                        PostId = postId
                    });
                }

            }
            catch (Exception ex) {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}

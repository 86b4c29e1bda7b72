/*
 * Dispatches a clicked notification to the viewer that handles its click action. A lazily created
 * singleton builds a map from each supported click action to a viewer, and ShowDetail looks the
 * action up and returns that viewer's task. Several actions share one viewer object. Actions with
 * no entry, and notifications lacking a click action, do nothing.
 */
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification {
    internal class NotificationDetailService : ServiceBase {
        /// <summary>
        /// This is filled only in the constructor. One viewer instance may sit under several keys,
        /// so any state a viewer keeps is shared across those actions.
        /// </summary>
        private readonly IDictionary<NotificationClickActions, NotificationDetailViewer> _detailViewers;

        private static NotificationDetailService _instance;
        private static readonly object Instancelock = new object();

        public static NotificationDetailService Instance {
            get {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each building an
                // instance.
                if (_instance == null) {
                    lock (Instancelock) {
                        if (_instance == null) {
                            _instance = new NotificationDetailService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The constructor is public, so instances other than Instance can exist, each with its own
        /// set of viewers.
        /// </summary>
        public NotificationDetailService() {
            var contentDetailViewer = new ContentDetailViewer();
            var commentDetailViewer = new CommentDetailViewer();
            var chatViewer = new ChatViewer();
            var kudosDetailViewer = new KudosDetailViewer();
            var newsletterDetailViewer = new NewsletterDetailViewer();

            // A key listed twice in this initializer would throw ArgumentException when the
            // service is built, because collection initializers call Add.
            _detailViewers = new Dictionary<NotificationClickActions, NotificationDetailViewer> {
                { NotificationClickActions.ClaimBadge , new NotSupportedNotificationDetailViewer()},
                { NotificationClickActions.CommentDetail, commentDetailViewer},
                { NotificationClickActions.NewsletterDetail, newsletterDetailViewer},
                //Fanzone
                { NotificationClickActions.OpenCompetitionChat, newsletterDetailViewer},

                //MyEltaria
                { NotificationClickActions.MyEltaria, new MyEltariaDetailViewer()},

                //Badge
                { NotificationClickActions.UserBadge, new BadgeDetailViewer()},

                //Content
                { NotificationClickActions.PostDetail, contentDetailViewer },

                //Admin Content
                { NotificationClickActions.PostModeration, new AdminPostDetailViewer ()},

                //Challenge
                { NotificationClickActions.Challenge, new ChallengeDetailViewer()},

                //Likes on Post/Comment
                { NotificationClickActions.Likes, contentDetailViewer},

                { NotificationClickActions.UserKudos, contentDetailViewer},

                { NotificationClickActions.Mentions, contentDetailViewer},

                { NotificationClickActions.Reactions, contentDetailViewer},

                //Room Message
                { NotificationClickActions.DisplayRoom, chatViewer},

                { NotificationClickActions.CompetitionChatMessage, chatViewer},

                //Mytree Notification
                { NotificationClickActions.DisplayMyTrees, new MyTreesNotificationViewer()},

                //Default
                { NotificationClickActions.TryOpenLink, new GeneralNotifDetailViewer()},
                //SMC
                { NotificationClickActions.DisplaySmcProject, new SmcDetailViewer()},

                //MyData
                { NotificationClickActions.ExportReady, new MyDataDetailViewer()},
                //External Url
                { NotificationClickActions.GoToExternalUrl, new GoToExternalUrlViewer () },
                //Post via message
                { NotificationClickActions.OpenPost, kudosDetailViewer},
                //User request
                { NotificationClickActions.UserRequestFront, new UserRequestDetailViewer()},
                //Opening bonusly tile into my myeltaria page 
                { NotificationClickActions.DisplayBonusly, new BonuslyDetailViewer()},
            };
        }

        public Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            // Null-conditional access makes a null notification or click action end here with a
            // completed task instead of throwing.
            if (notification?.NotificationClickAction?.ClickAction == null) {
                return Task.CompletedTask;
            }
            // The viewer's task is returned unawaited, so its exceptions reach the caller;
            // ChallengeDetailViewer and ChatViewer catch nothing.
            if (_detailViewers.TryGetValue(notification.NotificationClickAction.ClickAction, out var detailViewer)) {
                return detailViewer.ShowDetail(notification, ct);
            }
            return Task.CompletedTask;
        }
    }
}

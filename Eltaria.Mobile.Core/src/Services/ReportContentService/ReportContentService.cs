/*
 * Sends abuse reports and block requests to the server and turns each into a plain yes or no. The
 * three public report methods only fill in a ReportContentRequest with the target's kind and id
 * and the reason, then hand it to Report, which stamps the time, posts it and reduces the response
 * to a boolean. TryBlockUser posts a block or unblock request and also shows a toast, picked by
 * the action and its outcome. Any exception is logged and ends as false, so callers never see a
 * throw.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Abuse;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Services.ReportContentService
{
    /// <summary>
    /// Reports a post, a comment or a user to the moderators, with the user's reason, and blocks
    /// or unblocks a user's contents. Each call answers whether the server accepted it; a failed
    /// call is logged and answered false.
    /// </summary>
    public class ReportContentService : ServiceBase
    {
        /// <summary>
        /// Guards only the first creation of the shared instance.
        /// </summary>
        private static readonly object Instancelock = new object();
        private static ReportContentService _instance;

        public static ReportContentService Instance
        {
            get
            {
                // Double-checked: the lock is taken only while no instance exists, and the second
                // check keeps two threads that both saw null from each creating one.
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new ReportContentService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// The post id goes in TargetedPostId; Report adds the date and does the call.
        /// </summary>
        public Task<bool> ReportContent(CancellationToken ct, Guid postId, string reason)
            => Report(new ReportContentRequest { ContentType = AbusiveContentType.Content, TargetedPostId = postId, Reason = reason });

        public Task<bool> ReportComment(CancellationToken ct, Guid commentId, string reason)
            => Report(new ReportContentRequest { ContentType = AbusiveContentType.Comment, TargetedCommmentId = commentId, Reason = reason });

        public Task<bool> ReportUser(CancellationToken ct, Guid userId, string reason)
            => Report(new ReportContentRequest { ContentType = AbusiveContentType.User, TargetedUserId = userId, Reason = reason });

        /// <summary>
        /// Unblocks a blocked user, blocks one who is not, and tells the user how it went.
        /// </summary>
        public async Task<bool> TryBlockUser(CancellationToken ct, Guid userId, string userName, bool isBlocked)
        {
            // isBlocked is the user's current state, so the request asks for the opposite: true
            // blocks, false shows the contents again.
            var toBlock = !isBlocked;
            bool success;
            try
            {
                var response = await WebApiHttpClient.Instance.PostAsync<BlockUserResponse>("/Abuse/BlockUser",
                    new BlockUserRequest { UserToBlockId = userId, ToBlock = toBlock });
                // A null response or one without Success counts as a failure, the same as an
                // exception.
                success = response?.Success == true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                success = false;
            }

            // Four messages, one for each action and outcome; the toast type below follows only
            // the outcome.
            var message = toBlock
                ? (success ? ReportContentStrings.TxtReportBlockContentsSuccess : ReportContentStrings.TxtReportBlockContentsError)
                : (success ? ReportContentStrings.TxtReportShowContentsSuccess : ReportContentStrings.TxtReportShowContentsError);
            ToastMessagingService.Instance.SendToast(this, success ? ToastMessageType.Success : ToastMessageType.Error, message);

            return success;
        }

        private async Task<bool> Report(ReportContentRequest request)
        {
            // The date is set here at send time, in UTC, so callers never fill it in.
            request.Date = DateTime.UtcNow;
            try
            {
                var response = await WebApiHttpClient.Instance.PostAsync<ReportContentResponse>("/Abuse/Report", request);
                // Null response means false, as for a thrown call below.
                return response?.Success == true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }
    }
}

/*
 * Opens a post from an activation URI while the user is signed in. Tracking parameters in the
 * query string are saved first, then the URI is resolved to post and company info. If the post
 * belongs to another company, the app switches company before loading the post and showing its
 * detail. An activation event is published true before resolving and false before the detail, on
 * an unresolved link, or after any exception.
 */
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class ViewPostActivationHandler : ExternalActivationHandler
    {
        public async override Task Process(string message, CancellationToken ct)
        {
            if (!EltariaApiSecurity.Instance.IsUserConnected())
            {
                return;
            }
            try
            {
                // A malformed or relative message throws here and goes to the catch, which
                // publishes false without a preceding true.
                var uri = new Uri(message);
                if (!string.IsNullOrEmpty(uri.Query))
                {
                    // Values are lowercased before comparing; for example,
                    // ?ebTrackType=Newsletter&ebTrackId=42 saves context 42 as Newsletter.
                    var ebTrackType = HttpUtility.ParseQueryString(uri.Query).Get("ebTrackType");
                    if (ebTrackType?.ToLower() == "newsletter")
                    {
                        var actID = HttpUtility.ParseQueryString(uri.Query).Get("ebTrackId");
                        await TrackingService.Instance.SaveActionContextInfo(actID, ActionContext.Newsletter);
                    }
                    
                    // The widget check is independent of the newsletter check, so one query can
                    // record both contexts.
                    var context = HttpUtility.ParseQueryString(uri.Query).Get("context");
                    if (context?.ToLower() == "widget")
                    {
                        var id = HttpUtility.ParseQueryString(uri.Query).Get("widgetid");
                        await TrackingService.Instance.SaveActionContextInfo(id, ActionContext.Widget);
                    }
                }
                
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, true));
                var postInfos = await ExternalActivationUtils.GetViewPostInfos(message);
                if (postInfos == null)
                {
                    // An unresolved link is reported to the user as an error toast and the
                    // activation is closed.
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InvalidLoginParameters);
                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    return;
                }

                if (postInfos.MailId.HasValue)
                {
                    TrackingService.Instance.TrackNotifClickNewsContentItem(postInfos.MailId.Value, postInfos.PostId);
                }

                // For the current company the post is loaded and shown directly, with no company
                // switch.
                if (EltariaApp.Instance.CurrentCompany.Id == postInfos.Company.Id)
                {
                    var post = await PostService.Instance.GetByIdAsync(postInfos.PostId, ct, false);
                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    // The false event goes out before ShowDetail is awaited; the busy callback
                    // ignores its value.
                    await PostDetailService.Instance.ShowDetail(
                        PostDetailNavigation.Create(
                            post.ToPostMoblockViewModel(null, typeof(ViewPostActivationHandler)),
                            new BookmarkViewModel(post),
                            null,
                            null,
                            null,
                            false,
                            false, 
                            false), isBusy => { }, false, ct);
                    return;
                }

                // Refresh and company-changed messages are sent only when the switch happened; the
                // post is loaded either way.
                var isCompanyChanged = await UserContextService.Instance.ChangeCompany(postInfos.Company);
                if (isCompanyChanged)
                {
                    var mvxMsgRefreshMainTimeline = new MvxMsgRefreshData(this, Common.Models.ViewLocation.ChangeCompany);
                    EltariaMvxMessenger.Instance.Publish(mvxMsgRefreshMainTimeline);
                    var msg = new CompanyChangedMessage(this);
                    EltariaMvxMessenger.Instance.Publish(msg);
                }

                var postInfo = await PostService.Instance.GetByIdAsync(postInfos.PostId, ct, false);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                await PostDetailService.Instance.ShowDetail(
                    PostDetailNavigation.Create(
                        postInfo.ToPostMoblockViewModel(null, typeof(ViewPostActivationHandler)),
                        new BookmarkViewModel(postInfo),
                        null,
                        null,
                        null,
                        false,
                        false,                        
                        false), isBusy => { }, false, ct);
            }
            catch (Exception ex)
            {
                // Errors, including cancellation through ct, are logged and close the activation
                // with a false event.
                AppLogger.Instance.TrackException(ex);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
        }
    }
}

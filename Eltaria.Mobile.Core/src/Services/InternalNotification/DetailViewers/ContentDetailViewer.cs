/*
 * Opens a post that a notification points to. It reads the post id from the click action's
 * metadata, fetches the post, and publishes it so that post lists can update. It then asks whether
 * the post is mandatory, hides the admin display and opens the post detail as read-only. Any
 * exception along the way is logged and not rethrown, and a null post ends the flow without a
 * message.
 */
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Home;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class ContentDetailViewer : NotificationDetailViewer
{
	public override async Task ShowDetail(NotificationExtended notification, CancellationToken ct)
    {
        try
        {
            EltariaPostSdo post = await LoadPost(notification.NotificationClickAction.Metadatas, ct);
            if (post == null)
            {
                return;
            }
            var isMandatory = await MandatoryService.Instance.IsPostMandatory(post.Id, ct);
            // The mandatory flag is passed into the detail navigation, so it must be fetched
            // before the detail opens.
            await ShowDetailImpl(post, ct, isMandatory);
        }
        catch (System.Exception ex)
        {
            // Because the exception is swallowed here, the caller's await completes normally even
            // when loading or navigation fails.
            AppLogger.Instance.TrackException(ex);
        }
    }

    private async Task ShowDetailImpl(EltariaPostSdo post, CancellationToken ct, bool isMandatory = false)
    {
        if (post == null)
        {
            return;
        }
        EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, shouldShowAdminDisplay: false));
        // Wraps the post as a moblock view model with no parent, pairs it with a bookmark model
        // built from the same post, and opens it as non-editable with an empty callback.
        await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(post.ToPostMoblockViewModel(null, typeof(ContentDetailViewer)), new BookmarkViewModel(post), isMandatory: isMandatory), delegate
        {
        }, editable: false, ct);
    }

    private async Task<EltariaPostSdo> LoadPost(System.Collections.Generic.IDictionary<string, string> metadatas, CancellationToken ct)
    {
        // A missing post_id key or a malformed id throws here, and the catch in ShowDetail handles
        // it.
        var postId = new System.Guid(metadatas["post_id"]);
        EltariaPostSdo post = await PostService.Instance.GetByIdAsync(postId, ct);
        // This is published before ShowDetail checks for null, so the message can carry a null
        // post.
        EltariaMvxMessenger.Instance.Publish(new UpdatePostInListMessage(this, post));
        return post;
    }
}

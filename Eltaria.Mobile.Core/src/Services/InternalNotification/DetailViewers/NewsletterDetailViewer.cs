/*
 * Opens a newsletter mail inside the app. It builds a mail URL from the click action's mail_id
 * metadata, the user's default culture and the device OS, and navigates to the newsletter screen
 * only when that URL is not blank. The click action type chooses between two URL paths. A null
 * action or a blank mail id gives an empty string, which skips navigation.
 */
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.WebViews;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class NewsletterDetailViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
       var url = GetMailUrl(notification.NotificationClickAction);
        // An empty result from GetMailUrl means nothing happens: the admin display is not hidden
        // and no screen opens.
        if (url.IsNotNullOrWhiteSpace())
        {
            EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, shouldShowAdminDisplay: false));
            await NavigationService.Instance
                        .Navigate<NewsletterViewModel,
                                  NewsletterViewModel.Navigation>
                                  (new NewsletterViewModel.Navigation(url));
        }

    }

    private static string GetMailUrl(NotificationClickAction action)
    {
        if (action == null)
        {
            return string.Empty;
        }

        // TryGetValue leaves mailId null when the key is absent; only a null Metadatas dictionary
        // itself would throw here.
        action.Metadatas.TryGetValue("mail_id", out string? mailId);
        
        // Example: with mail_id abc, the read-mail action gives HubRootUrl followed by
        // CommunicationReadMail?mailid=abc, and any other action gives HubRootUrl followed by
        // Home/ReadMail?mailid=abc; both then add the culture and OS parameters.
        if (action.ClickAction == NotificationClickActions.NewsletterReadMail)
        {
            if(!string.IsNullOrWhiteSpace(mailId))
            {
                return $"{GlobalConfiguration.HubRootUrl}CommunicationReadMail?mailid={mailId}&userlang={EltariaApp.Instance.CurrentUserProfile.User.UserSettings.DefaultCulture}&origin={EltariaApp.Instance.CurrentDevice.Os}";
            }

            return string.Empty;
        }

        if (!string.IsNullOrWhiteSpace(mailId))
        {
			return $"{GlobalConfiguration.HubRootUrl}Home/ReadMail?mailid={mailId}&userlang={EltariaApp.Instance.CurrentUserProfile.User.UserSettings.DefaultCulture}&origin={EltariaApp.Instance.CurrentDevice.Os}";
		}

        return string.Empty;
    }
}

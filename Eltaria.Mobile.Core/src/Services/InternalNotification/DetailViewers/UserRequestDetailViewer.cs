/*
 * Reads the user request id from the notification's click-action metadata and, when it holds a
 * non-empty Guid, opens the user requests page for that request.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.UserRequest;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class UserRequestDetailViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {

        // A missing dictionary or key, an empty id, or Guid.Empty each return without navigating.
        // A non-empty malformed id still throws from the Guid constructor.
        if (notification.NotificationClickAction?.Metadatas != null && notification.NotificationClickAction.Metadatas.ContainsKey("userrequest_id"))
        {
            var requestId = notification.NotificationClickAction.Metadatas["userrequest_id"];

            // IsNullOrEmpty lets a whitespace-only id through, and the Guid constructor then
            // throws FormatException on it.
            if (string.IsNullOrEmpty(requestId))
            {
                return;
            }

            var id = new System.Guid(requestId);

            if (!id.Equals(System.Guid.Empty))
            {
                // ct is not passed here, so cancelling does not stop this navigation.
                await NavigationService.Instance
                            .Navigate<MyUserRequestsViewModel,
                                      MyUserRequestsViewModel.Navigation>
                                      (new MyUserRequestsViewModel.Navigation(id));
            }
        }
    }
}

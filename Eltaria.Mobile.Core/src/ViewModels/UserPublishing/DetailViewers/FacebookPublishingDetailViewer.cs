/*
 * Opens the Facebook publishing screen, but only when the current user profile has more than one
 * Facebook company page. Otherwise it shows an error toast.
 */
using System;
using System.Threading.Tasks;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.UserPublishing.Details;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing.DetailViewers
{
    class FacebookPublishingDetailViewer : UserPublishingDetailViewer
    {
        public override async Task ShowPublishView()
        {
            // The key is the enum name in lower case. A missing key, or a list with zero or one
            // page, goes to the error branch.
            if (EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(SocialNetworkNameSdo.facebook.ToString().ToLowerInvariant(), out var comp) && comp.Count > 1)
            {
                // The navigation parameters are false and Guid.Empty.
                await NavigationService.Instance.Navigate<FacebookPublishingViewModel, FacebookPublishingViewModel.Navigation>(
                    new FacebookPublishingViewModel.Navigation(
                        false, Guid.Empty));
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    EmbeddedResources.UserPublishing.TxtNoCompanyPage);
            }
        }
    }
}

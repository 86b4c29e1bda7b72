/*
 * Handles a media drive link for a connected user by opening the document repository for the id
 * parsed from the lower-cased link. When the link's company differs from the current one, it
 * switches company through the user context service and, on success, broadcasts a top-tab refresh
 * and a company-changed message before navigating. An inner try logs failures of parsing,
 * switching or navigation, so execution always continues to the final publish that clears the busy
 * flag. The outer catch covers exceptions thrown while publishing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.DocumentRepository;
using MvvmCross.Navigation;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class MediaDriveActivationHandler : ExternalActivationHandler
    {
        public override async Task Process(string message, CancellationToken ct)
        {
            if (!EltariaApiSecurity.Instance.IsUserConnected())
            {
                return;
            }

            try
            {
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, true));

                try
                {
                    var lowerDeepLink = message.ToLowerInvariant();
                    var mediaDriveInfos = ExternalActivationUtils.GetMediaDriveInfos(lowerDeepLink);

                    // Same company: navigation happens while the busy flag is still set, and the
                    // flag is cleared afterwards.
                    if (EltariaApp.Instance.CurrentCompany.Id == mediaDriveInfos.Company.Id)
                    {
                        if(mediaDriveInfos != null)
                        {
                            await NavigationService.Instance
                            .Navigate<DocumentRepositoryViewModel, DocumentRepositoryViewModel.Navigation>(
                                new DocumentRepositoryViewModel.Navigation(mediaDriveInfos.Id));
                        }

                        EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    }
                    else
                    {
                        // The switch result only gates the refresh and company-changed broadcasts;
                        // navigation below runs even when it is false.
                        var isCompanyChanged = await UserContextService.Instance.ChangeCompany(mediaDriveInfos.Company);

                        if (isCompanyChanged)
                        {
                            var msgRefreshData = new MvxMsgRefreshData(this, ViewLocation.TopTab);
                            EltariaMvxMessenger.Instance.Publish(msgRefreshData);

                            var msgCompanyChanged = new CompanyChangedMessage(this);
                            EltariaMvxMessenger.Instance.Publish(msgCompanyChanged);
                        }

                        // Cleared before navigating, so the repository opens after the company
                        // broadcasts have been published.
                        EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));

                        if (mediaDriveInfos != null)
                        {
                            await NavigationService.Instance
                            .Navigate<DocumentRepositoryViewModel, DocumentRepositoryViewModel.Navigation>(
                                new DocumentRepositoryViewModel.Navigation(mediaDriveInfos.Id));
                        }
                    }
                }
                catch(Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

                // Reached after either branch and after any logged inner failure, so the busy flag
                // is cleared on every path through the inner block.
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
        }
    }
}

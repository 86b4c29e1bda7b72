/*
 * Handles a challenge deep link for a connected user by opening the challenge detail page for the
 * id parsed from the link. It first publishes an external activation event with true to mark the
 * activation as busy. If the link's company differs from the current one, it asks the user context
 * service to switch company; on success it broadcasts a top-tab data refresh and a company-changed
 * message before navigating. Every exit inside the try publishes the event with false, so the busy
 * state is cleared even when parsing or navigation throws.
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
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.DataObject.ApiClients;
using MvvmCross.Navigation;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class ChallengeActivationHandler : ExternalActivationHandler
    {
        public override async Task Process(string message, CancellationToken ct)
        {
            // Links that arrive while no user is connected are dropped without publishing any
            // activation event.
            if (!EltariaApiSecurity.Instance.IsUserConnected())
            {
                return;
            }

            try
            {
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, true));

                // The link is lower-cased before parsing, so the parser always receives
                // case-insensitive input.
                var lowerDeepLink = message.ToLowerInvariant();
                var challengeInfos = ExternalActivationUtils.GetChallengeInfo(lowerDeepLink);

                if (EltariaApp.Instance.CurrentCompany.Id == challengeInfos.Company.Id)
                {
                    if (challengeInfos != null)
                    {
                        await NavigationService.Instance
                            .Navigate<ChallengeDetailViewModel, ChallengeDetailViewModel.Navigation>(
                                new ChallengeDetailViewModel.Navigation() { ChallengeId = challengeInfos.Id });
                    }

                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    return;
                }

                // The boolean result only decides whether the refresh and company-changed
                // broadcasts go out; navigation below runs even when it is false.
                var isCompanyChanged = await UserContextService.Instance.ChangeCompany(challengeInfos.Company);

                if (isCompanyChanged)
                {
                    var msgRefreshData = new MvxMsgRefreshData(this, ViewLocation.TopTab);
                    EltariaMvxMessenger.Instance.Publish(msgRefreshData);

                    var msgCompanyChanged = new CompanyChangedMessage(this);
                    EltariaMvxMessenger.Instance.Publish(msgCompanyChanged);
                }

                // On the switch path the busy flag is cleared before navigating, while the
                // same-company path navigates first and clears it afterwards.
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));

                if (challengeInfos != null)
                {
                    await NavigationService.Instance
                        .Navigate<ChallengeDetailViewModel, ChallengeDetailViewModel.Navigation>(
                            new ChallengeDetailViewModel.Navigation() { ChallengeId = challengeInfos.Id });
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
        }
    }
}

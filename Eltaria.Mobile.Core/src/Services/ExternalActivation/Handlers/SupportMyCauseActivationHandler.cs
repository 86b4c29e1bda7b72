/*
 * Handles a SupportMyCause link for a connected user by opening the SMC page with the project id
 * parsed from the lower-cased link. It publishes a busy activation event, then navigates at once
 * if the link's company is the current one. Otherwise it asks the user context service to change
 * company, broadcasts a top-tab refresh and a company-changed message only when that succeeds,
 * clears the busy flag and then navigates. Any exception is logged and the busy flag cleared.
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
using Eltaria.Mobile.Core.ViewModels.SMC;
using MvvmCross.Navigation;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class SupportMyCauseActivationHandler : ExternalActivationHandler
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

                // Lower-casing happens before parsing, so the extracted values come from the
                // lower-cased text.
                var lowerDeepLink = message.ToLowerInvariant();
                var smcInfo = ExternalActivationUtils.GetSMCInfo(lowerDeepLink);

                if (EltariaApp.Instance.CurrentCompany.Id == smcInfo.Company.Id)
                {
                    if (smcInfo != null)
                    {
                        await NavigationService.Instance
                            .Navigate<SMCViewModel, SMCViewModel.SMCNavigation>(
                                new SMCViewModel.SMCNavigation() { ProjectId = smcInfo.Id });
                    }

                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    return;
                }

                // Navigation after this call runs whether or not the switch succeeded; only the
                // two broadcasts depend on its result.
                var isCompanyChanged = await UserContextService.Instance.ChangeCompany(smcInfo.Company);

                if (isCompanyChanged)
                {
                    var msgRefreshData = new MvxMsgRefreshData(this, ViewLocation.TopTab);
                    EltariaMvxMessenger.Instance.Publish(msgRefreshData);

                    var msgCompanyChanged = new CompanyChangedMessage(this);
                    EltariaMvxMessenger.Instance.Publish(msgCompanyChanged);
                }

                // The busy flag is cleared before navigation here, so the SMC page opens after the
                // company broadcasts.
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));

                if (smcInfo != null)
                {
                    await NavigationService.Instance
                        .Navigate<SMCViewModel, SMCViewModel.SMCNavigation>(
                            new SMCViewModel.SMCNavigation() { ProjectId = smcInfo.Id });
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

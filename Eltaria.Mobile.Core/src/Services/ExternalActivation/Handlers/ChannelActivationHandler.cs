/*
 * Handles a channel deep link for a connected user by publishing a channel-change event carrying
 * the parsed channel id, so subscribers of that event open the channel rather than this handler
 * navigating. It marks the activation as busy and parses the link as received, without
 * lower-casing it. When the link's company differs from the current one, it switches company first
 * and broadcasts a refresh and a company-changed message on success. Every path clears the busy
 * flag.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Localizations;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Notifications.Dialogs;
using Eltaria.Mobile.Core.Services.Notifications.Extensions;
using Eltaria.DataObject.ApiClients;
using MvvmCross;
using MvxToastLength = Eltaria.Mobile.Core.Services.Notifications.MvxMsgToast.ToastLength;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class ChannelActivationHandler : ExternalActivationHandler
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

                var channelInfos = ExternalActivationUtils.GetChannelInfos(message);

                // An unparsable link shows a long error toast with the invalid-channel-URL code
                // and clears the busy flag before returning; this is the only path in this handler
                // that reports a failure to the user.
                if (channelInfos == null)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ErrChannelUrlInvalid, MvxToastLength.Long);
                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    return;
                }

                // Same company: no switch is needed, so the channel change is published at once,
                // followed by clearing the busy flag.
                if(EltariaApp.Instance.CurrentCompany.Id == channelInfos.Company.Id)
                {
                    EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this, channelInfos.Id));
                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    return;
                }

                var isCompanyChanged = await UserContextService.Instance.ChangeCompany(channelInfos.Company);

                if (isCompanyChanged)
                {
                    var msgRefreshData = new MvxMsgRefreshData(this, ViewLocation.TopTab);
                    EltariaMvxMessenger.Instance.Publish(msgRefreshData);

                    var msgCompanyChanged = new CompanyChangedMessage(this);
                    EltariaMvxMessenger.Instance.Publish(msgCompanyChanged);
                }

                // On the switch path the busy flag is cleared first and the channel change is
                // published last, after the company broadcasts; the channel event is sent even
                // when ChangeCompany returned false.
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this, channelInfos.Id));
            }
            catch(Exception ex)
            {
                // Exceptions are only logged and the busy flag cleared; the user sees no toast on
                // this path.
                AppLogger.Instance.TrackException(ex);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
        }
    }
}

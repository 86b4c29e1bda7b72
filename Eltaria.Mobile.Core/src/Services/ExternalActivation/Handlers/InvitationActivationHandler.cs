/*
 * Extracts the invitation key from the link and, only for a connected user, passes it as a string
 * to the invitation registration service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Extensions.Security;
using MvvmCross;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class InvitationActivationHandler : ExternalActivationHandler
    {
        #region Properties

        public Guid InvitationKey { get; set; }

        #endregion

        #region Abstract Methods

        public override async Task Process(string message, CancellationToken ct)
        {
            // The key is stored on the handler before the connection check, so it stays readable
            // on the instance even when the user is not connected and nothing else runs.
            InvitationKey = ExternalActivationUtils.GetInvitationKey(message);

            if (!EltariaApiSecurity.Instance.IsUserConnected())
            {
                return;
            }

            await InvitationRegistrationService.Instance.ManageInvitationRequest(InvitationKey.ToString());
        }

        #endregion
    }
}

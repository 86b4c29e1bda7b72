using Eltaria.Mobile.Core.ViewModels.Access.RequestAccessErrorMessageHandlers;

namespace Eltaria.Mobile.Core.ViewModels.Access.InvitationErrorMessageHandlers
{
    /// <summary>
    /// The invitation used to request access has expired.
    /// </summary>
    public class InvitationExpiredErrorMessageHandler : RequestAccessErrorMessageHandler
    {
        public override string GetErrorMessage()
        {
            return EmbeddedResources.Invitations.TxtInvitationExpiredError;
        }
    }
}

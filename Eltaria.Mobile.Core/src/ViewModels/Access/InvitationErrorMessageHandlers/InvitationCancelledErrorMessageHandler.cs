using Eltaria.Mobile.Core.ViewModels.Access.RequestAccessErrorMessageHandlers;

namespace Eltaria.Mobile.Core.ViewModels.Access.InvitationErrorMessageHandlers
{
    /// <summary>
    /// The invitation used to request access was cancelled.
    /// </summary>
    public class InvitationCancelledErrorMessageHandler : RequestAccessErrorMessageHandler
    {
        public override string GetErrorMessage()
        {
            return EmbeddedResources.Invitations.TxtInvitationCancelledError;
        }
    }
}

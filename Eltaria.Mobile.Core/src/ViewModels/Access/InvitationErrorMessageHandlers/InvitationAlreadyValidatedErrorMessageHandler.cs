using Eltaria.Mobile.Core.ViewModels.Access.RequestAccessErrorMessageHandlers;

namespace Eltaria.Mobile.Core.ViewModels.Access.InvitationErrorMessageHandlers
{
    /// <summary>
    /// The invitation used to request access was already validated.
    /// </summary>
    public class InvitationAlreadyValidatedErrorMessageHandler : RequestAccessErrorMessageHandler
    {
        public override string GetErrorMessage()
        {
            return EmbeddedResources.Invitations.TxtInvitationAlreadyValidatedError;
        }
    }
}

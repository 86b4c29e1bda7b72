/*
 * Carries an activation payload and its ActivationType through the MvvmCross messenger, so
 * subscribers learn what arrived and how without holding the sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.ExternalActivation;

public class ExternalActivationMessage : MvxMessage
{
    public ExternalActivationMessage(object sender, string activationPayload, ExternalActivationUtils.ActivationType activationType)
        : base(sender)
    {
        ActivationPayload = activationPayload;
        ActivationType = activationType;
    }

    public string ActivationPayload { get; set; }
    public ExternalActivationUtils.ActivationType ActivationType { get; set; }
}

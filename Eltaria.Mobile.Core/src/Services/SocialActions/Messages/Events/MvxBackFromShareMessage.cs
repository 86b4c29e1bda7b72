/*
 * Messenger event with no payload beyond its sender; subscribers react to its type alone.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

public class MvxBackFromShareMessage : MvxMessage
{
    public MvxBackFromShareMessage(object sender) : base(sender)
    {
    }
}

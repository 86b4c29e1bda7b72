/*
 * Reports a long click on a chat message, together with the parameters for a copy action.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;

namespace Eltaria.Mobile.Core.Messenging.Chat;

public class ChatMessageLongClickedMessage : MvxMessage
{
    public ChatMessageLongClickedMessage(object sender, CopyActionParameters parameters) : base(sender)
    {
        Parameters = parameters;
    }

    public CopyActionParameters Parameters { get; private set; }

    /// <summary>
    /// The constructor does not set this, so it keeps the enum's default value until a caller
    /// assigns it.
    /// </summary>
    public CopyMessageActionType ActionType { get; set; }
}

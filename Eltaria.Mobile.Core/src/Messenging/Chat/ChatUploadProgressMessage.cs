/*
 * Pairs an upload progress value with the acknowledgement id of the chat upload it belongs to.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.Chat;

public class ChatUploadProgressMessage : MvxMessage
{
    public ChatUploadProgressMessage(object sender, long progress, Guid acknowledgementId) : base(sender)
    {
        Progress = progress;
        AcknowledgementId = acknowledgementId;
    }

    /// <summary>
    /// The value is passed through as given, and no range is checked here.
    /// </summary>
    public long Progress { get; set; }

    public Guid AcknowledgementId { get; set; }
}

/*
 * Carries a PublishUgcMessage whose video thumbnail needs updating, and takes the message before
 * the sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc;

public class UpdateFailedUgcVideoThumbnail(PublishUgcMessage message, object sender) : MvxMessage(sender)
{
    public PublishUgcMessage UgcMessage { get; set; } = message;
}

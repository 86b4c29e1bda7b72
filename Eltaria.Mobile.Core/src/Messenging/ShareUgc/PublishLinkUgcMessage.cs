/*
 * Reports the outcome of publishing a link and whether it created a bookmark. Both values are
 * read-only after construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc;

public class PublishLinkUgcMessage : MvxMessage
{
    public PublishLinkUgcMessage(object sender, bool success, bool isBookmarkCreation) : base(sender)
    {
        Success = success;
        IsBookmarkCreation = isBookmarkCreation;
    }

    public bool Success { get; }

    public bool IsBookmarkCreation { get; }
}

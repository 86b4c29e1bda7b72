/*
 * A message that carries only its sender, signalling that a bookmark was created.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.MessageBus.Messages.Bookmark
{
    public class BookmarkCreatedMessage : MvxMessage
    {
        public BookmarkCreatedMessage(object sender) : base(sender)
		{

        }
    }
}

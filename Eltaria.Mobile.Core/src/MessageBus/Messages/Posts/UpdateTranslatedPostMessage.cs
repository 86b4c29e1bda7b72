/*
 * Carries the whole post object so that subscribers can show its translated version.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.MessageBus.Messages.Posts
{
    public class UpdateTranslatedPostMessage : MvxMessage
    {
        public EltariaPostSdo Post { get; set; }
        public UpdateTranslatedPostMessage(object sender, EltariaPostSdo post) : base(sender)
        {
            Post = post;
        }
    }
}

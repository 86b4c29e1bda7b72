/*
 * Carries an updated post for the lists that show it.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.Messenging.Home;
public class UpdatePostInListMessage : MvxMessage
{
    /// <summary>
    /// This constructor is private, so outside code can build the message only by supplying a post.
    /// </summary>
    private UpdatePostInListMessage(object sender)
        : base(sender)
    {
    }

    public UpdatePostInListMessage(object sender, EltariaPostSdo postSdo)
        : this(sender)
    {
        Post = postSdo;
    }

    public EltariaPostSdo Post { get; set; }
}

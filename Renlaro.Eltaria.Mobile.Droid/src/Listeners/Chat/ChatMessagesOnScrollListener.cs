using System;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners.Chat
{
    /// <summary>
    /// Loads older messages when the conversation is scrolled up near its oldest ones: the rule of
    /// the post comments' listener, which was made from this one.
    /// </summary>
    public class ChatMessagesOnScrollListener : PostDetailCommentsOnScrollListener
    {
        public ChatMessagesOnScrollListener(Action loadMoreAction) : base(loadMoreAction)
        {
        }
    }
}

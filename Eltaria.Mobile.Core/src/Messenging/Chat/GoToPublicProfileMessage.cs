/*
 * Asks subscribers to open the public profile of the user whose id it carries.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.Chat
{
    public class GoToPublicProfileMessage : MvxMessage
    {
        public GoToPublicProfileMessage(object sender, Guid userId) : base(sender)
        {
            UserId = userId;
        }

        public Guid UserId { get; set; }
    }
}

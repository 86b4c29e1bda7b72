/*
 * Carries the id of a deleted comment, which is the only data subscribers receive about it.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.SignalR;

public class CommentDeletedMessage : MvxMessage
{
    public CommentDeletedMessage(object sender, Guid id) : base(sender)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}

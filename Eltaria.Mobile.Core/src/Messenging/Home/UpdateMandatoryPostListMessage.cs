/*
 * Names, by id, a post for the mandatory post list to update.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.Home;

public class UpdateMandatoryPostListMessage(object sender, Guid postId) : MvxMessage(sender)
{
    public Guid PostId { get; set; } = postId;
}

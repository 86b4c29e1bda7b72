/*
 * Tells subscribers whether a share of the given post is loading. The private constructor makes
 * callers supply both values.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.SocialActions;

public class ShareLoadingMessage : MvxMessage
{
    private ShareLoadingMessage(object sender) : base(sender)
    {
    }

    public ShareLoadingMessage(object sender, Guid postId, bool isLoading) : this(sender)
    {
        IsLoading = isLoading;
        PostId = postId;
    }

    public bool IsLoading { get; set; }
    public Guid PostId { get; set; }
}

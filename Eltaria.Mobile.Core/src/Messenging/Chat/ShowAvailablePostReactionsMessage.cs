/*
 * Hands subscribers the post view model whose available reactions should be shown. The
 * constructor's messageViewModel argument becomes PostMoblock.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Eltaria.Mobile.Core.Messenging.Chat;

public class ShowAvailablePostReactionsMessage : MvxMessage
{
    public ShowAvailablePostReactionsMessage(object sender, PostMoblockViewModel messageViewModel) : base(sender)
    {
        PostMoblock = messageViewModel;
    }

    public PostMoblockViewModel PostMoblock { get; set; }
}

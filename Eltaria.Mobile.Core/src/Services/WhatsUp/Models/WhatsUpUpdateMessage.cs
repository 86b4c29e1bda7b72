/*
 * An MvvmCross messenger message that WhatsUpService publishes. It carries the items that are new
 * to a popup already on screen.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

namespace Eltaria.Mobile.Core.Services.WhatsUp.Models;


public class WhatsUpUpdateMessage : MvxMessage
{
    public WhatsUpUpdateMessage(object sender, List<WhatsUpItemViewModel> itemList) : base(sender)
    {
        ItemList = itemList;
    }

    public List<WhatsUpItemViewModel> ItemList { get; set; }
}

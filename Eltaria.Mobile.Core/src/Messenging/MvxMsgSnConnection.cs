using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.AuthAndRegister;

namespace Eltaria.Mobile.Core.Messenging;

public class MvxMsgSnConnection : MvxMessage
{
    /// <summary>
    /// Both defaults mean a message built from a sender alone names no provider, so handlers see
    /// None.
    /// </summary>
    public MvxMsgSnConnection(object sender, string providerName = "", AccessProviderTypeSdo provider = AccessProviderTypeSdo.None)
        : base(sender)
    {
        AccessProviderTypeName = providerName;
        AccessProviderType = provider;
    }

    public string AccessProviderTypeName { get; set; }

    public AccessProviderTypeSdo AccessProviderType { get; set; }
}

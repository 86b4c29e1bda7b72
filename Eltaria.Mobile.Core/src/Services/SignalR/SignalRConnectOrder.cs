using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.SignalR;

public class SignalRConnectOrder : MvxMessage
{
    public SignalRConnectOrderType OrderType { get; set; }

    /// <summary>
    ///     Is true if the connection order has been sent by the iOS extension
    /// </summary>
    public bool FromIosExtension { get; set; }

    /// <summary>
    /// The order type and the flag stay settable after construction; the flag is false unless the
    /// caller passes true.
    /// </summary>
    public SignalRConnectOrder(object sender, SignalRConnectOrderType orderType, bool fromIosExtension = false) :
        base(sender)
    {
        OrderType = orderType;
        FromIosExtension = fromIosExtension;
    }
}

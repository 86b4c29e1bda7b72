/*
 * The two orders a SignalR connection request can carry: connect or disconnect.
 */
namespace Eltaria.Mobile.Core.Services.SignalR
{
    public enum SignalRConnectOrderType
    {
        Connect,
        Disconnect
    }
}

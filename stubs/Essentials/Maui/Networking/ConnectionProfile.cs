// Stand-in for Microsoft.Maui.Networking's ConnectionProfile: the kind of a network connection.
namespace Microsoft.Maui.Networking
{
    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }
}

// Stand-in for Microsoft.Maui.Networking's NetworkAccess: how far the device's network reaches.
namespace Microsoft.Maui.Networking
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }
}

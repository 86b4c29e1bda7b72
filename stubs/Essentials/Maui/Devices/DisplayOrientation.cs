// Stand-in for Microsoft.Maui.Devices' DisplayOrientation.
namespace Microsoft.Maui.Devices
{
    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }
}

// Stand-in for Microsoft.Maui.Devices' DeviceType: a physical device or an emulated one.
namespace Microsoft.Maui.Devices
{
    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }
}

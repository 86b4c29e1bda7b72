// Stand-in for Microsoft.Maui.Devices' DeviceDisplay. There is no screen here, so the main
// display's sizes are zero and its orientation and rotation unknown.
namespace Microsoft.Maui.Devices
{
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => default;
    }
}

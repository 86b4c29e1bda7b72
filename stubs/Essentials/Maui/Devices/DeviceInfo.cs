// Stand-in for Microsoft.Maui.Devices' DeviceInfo. The app runs as on an Android phone, on no real
// device; name and version are this machine's.
using System.Runtime.InteropServices;

namespace Microsoft.Maui.Devices
{
    public static class DeviceInfo
    {
        public static string Model => RuntimeInformation.OSDescription;

        public static string Manufacturer => "Unknown";

        public static string Name => Environment.MachineName;

        public static string VersionString => Environment.OSVersion.Version.ToString();

        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Phone;

        public static DeviceType DeviceType => DeviceType.Virtual;
    }
}

// Stand-in for Microsoft.Maui.Devices' DevicePlatform: the name of an operating system.
namespace Microsoft.Maui.Devices
{
    public readonly struct DevicePlatform
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString() => _name ?? string.Empty;
    }
}

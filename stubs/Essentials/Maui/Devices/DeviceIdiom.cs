// Stand-in for Microsoft.Maui.Devices' DeviceIdiom: the kind of device, such as a phone.
namespace Microsoft.Maui.Devices
{
    public readonly struct DeviceIdiom
    {
        private readonly string _name;

        private DeviceIdiom(string name)
        {
            _name = name;
        }

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public override string ToString() => _name ?? string.Empty;
    }
}

// Stand-in for Microsoft.Maui.Devices' DisplayInfo: a display's size, density, orientation and
// rotation.
namespace Microsoft.Maui.Devices
{
    public readonly struct DisplayInfo
    {
        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }

        public DisplayRotation Rotation { get; }
    }
}

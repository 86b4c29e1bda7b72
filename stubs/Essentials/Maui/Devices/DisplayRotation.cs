// Stand-in for Microsoft.Maui.Devices' DisplayRotation.
namespace Microsoft.Maui.Devices
{
    public enum DisplayRotation
    {
        Unknown,
        Rotation0,
        Rotation90,
        Rotation180,
        Rotation270
    }
}

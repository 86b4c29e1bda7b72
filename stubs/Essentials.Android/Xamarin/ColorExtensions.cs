// Stand-in for Xamarin.Essentials' ColorExtensions, the Android side of Essentials: a .NET color
// as Android's color, same alpha, red, green and blue.
namespace Xamarin.Essentials
{
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToPlatformColor(this System.Drawing.Color color)
        {
            return new global::Android.Graphics.Color(color.ToArgb());
        }
    }
}

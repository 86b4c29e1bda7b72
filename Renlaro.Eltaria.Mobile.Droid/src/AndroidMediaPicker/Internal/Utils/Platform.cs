using Android.OS;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils
{
    public static class Platform
    {
        /// <summary>
        /// Whether the device runs Ice Cream Sandwich or later, where view property animation exists.
        /// </summary>
        public static bool HasIcs()
        {
            return Build.VERSION.SdkInt >= BuildVersionCodes.IceCreamSandwich;
        }
    }
}

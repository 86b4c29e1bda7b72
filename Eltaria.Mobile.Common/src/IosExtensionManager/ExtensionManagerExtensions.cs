namespace Eltaria.Mobile.Common.IosExtensionManager
{
    public static class ExtensionManagerExtensions
    {
        /// <summary>
        /// Whether the app was woken in the background by its iOS share extension, in which case
        /// queued contents wait for it to come to the foreground. Only iOS has such an extension,
        /// so elsewhere the app is never in that mode.
        /// </summary>
        public static bool GetAppBackgroundUserDefault(this IExtensionManager manager)
        {
            return false;
        }
    }
}

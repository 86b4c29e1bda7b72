using Eltaria.DataObject.Media;

namespace Eltaria.Mobile.Common.Configuration
{
    /// <summary>
    /// Sizes the app asks the image server for.
    /// </summary>
    public static class CoreSharedConstants
    {
        /// <summary>
        /// A post's image opened full screen.
        /// </summary>
        public const MediaSize IMAGE_BASE_LARGE = MediaSize.Large;
    }
}

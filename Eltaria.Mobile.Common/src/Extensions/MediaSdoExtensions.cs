/*
 * Builds an image address by putting the media's Short value into placeholder 0 and the size into
 * placeholder 1 of the configured CDN URL pattern.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class MediaSdoExtensions
    {
        public static string GetImageUrl(this MediaSdo media, MediaSize size)
        {
            return string.Format(ApplicationSettingsManager.CdnImageUrl, media.Short, size);
        }
    }
}

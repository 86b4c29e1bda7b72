/*
 * Reports whether a media provider is a search provider. Only BingImageSearch is, and every other
 * value gives false.
 */
namespace Eltaria.DataObject.Media
{
    public static class MediaProviderSdoExtensions
    {
        public static bool IsSearchProvider(this MediaProviderSdo provider)
        {
            if (provider == MediaProviderSdo.BingImageSearch)
            {
                return true;
            }
            return false;
        }
    }
}

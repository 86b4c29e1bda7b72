/*
 * Two image providers; BingImageSearch is 0 and the default.
 */
namespace Eltaria.DataObject.ExternalImage
{
    public enum ExternalImageProviderSdo
    {
        BingImageSearch,
        DallE,
    }
}

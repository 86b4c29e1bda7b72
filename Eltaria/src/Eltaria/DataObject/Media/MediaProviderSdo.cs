/*
 * Five providers; UserImport is 0, so BingImageSearch is 1 here but 0 in ExternalImageProviderSdo.
 */
namespace Eltaria.DataObject.Media
{
    public enum MediaProviderSdo
    {
        UserImport,
        BingImageSearch,
        Sharepoint,
        DallE,
        GoogleDrive
    }
}

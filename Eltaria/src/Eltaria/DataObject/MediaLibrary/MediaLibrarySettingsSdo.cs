/*
 * Media library switches for the public folder and the front library, plus the favourite gallery
 * display type as a string.
 */
namespace Eltaria.DataObject.MediaLibrary
{
    public class MediaLibrarySettingsSdo
    {
        public bool IsPublicFolderAvailableForUsers { get; set; }

        public bool IsEnableFrontMediaLibrary { get; set; }

        public string UserFavoriteMediaDriveGalleryDisplayType { get; set; }
    }
}

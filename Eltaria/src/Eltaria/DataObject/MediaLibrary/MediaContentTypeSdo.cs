/*
 * Content kinds in the media library, folder kinds included, with explicit numbers.
 */
namespace Eltaria.DataObject.MediaLibrary
{
    public enum MediaContentTypeSdo
    {
        Image = 0,
        Video = 1,
        Document = 2,
        Audio = 3,
        Folder = 4,
        SharepointFolder = 5,
        GoogleDriveFolder = 6
    }
}

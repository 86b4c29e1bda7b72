/*
 * Lists the media kinds a social item's related media can be, each numbered implicitly by its
 * position.
 */
namespace Eltaria.DataObject.Post
{
    public enum SocialItemRelatedMediaTypeSdo
    {
        /// <summary>
        /// None is 0; the folder kinds were appended last.
        /// </summary>
        None,
        Zip,
        Doc,
        Image,
        Music,
        Pdf,
        Text,
        Video,
        Xls,
        Ppt,
        /// <summary>
        /// Folder is 10 (None 0, Zip 1 through Ppt 9), so inserting any member above shifts every
        /// later value.
        /// </summary>
        Folder,
        SharepointFolder,
        GoogleDriveFolder,
        Infogram,
        IssueMaker,
        Link,
        MediaDriveDoc,
        Piktochart,
        Source,
        Vimeo,
        Xml,
        YouTube
    }
}

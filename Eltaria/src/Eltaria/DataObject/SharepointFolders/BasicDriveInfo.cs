/*
 * Locates a drive item by drive id, item id, URL and path.
 */
namespace Eltaria.DataObject.SharepointFolders
{
    public class BasicDriveInfo
    {
        public string DriveId { get; set; }
        public string ItemId { get; set; }
        public string Url { get; set; }
        public string Path { get; set; }
    }
}

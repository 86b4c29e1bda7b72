namespace Eltaria.DataObject.MediaLibrary
{
    /// <summary>
    /// A folder of the media library.
    /// </summary>
    public class MediaLibFolderSdo
    {
    }
}

namespace Eltaria.DataObject.MediaLibrary
{
    /// <summary>
    /// The properties of a media library folder.
    /// </summary>
    public class MediaLibFolderPropertiesSdo
    {
    }
}

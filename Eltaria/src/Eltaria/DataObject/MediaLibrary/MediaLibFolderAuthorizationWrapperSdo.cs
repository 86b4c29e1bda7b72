namespace Eltaria.DataObject.MediaLibrary
{
    /// <summary>
    /// A media library folder with what the user may do in it.
    /// </summary>
    public class MediaLibFolderAuthorizationWrapperSdo
    {
    }
}

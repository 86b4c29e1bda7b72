namespace Eltaria.DataObject.MediaLibrary
{
    /// <summary>
    /// A tag set on a media of the library.
    /// </summary>
    public class MediaContentTagSdo
    {
    }
}

namespace Eltaria.DataObject.MediaLibrary
{
    /// <summary>
    /// A media embedded from the media library.
    /// </summary>
    public class MediaLibEmbedMediaSdo
    {
        public bool IsShareable { get; set; }
    }
}

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Starts as an empty string, not null, when the client sends nothing.
    /// </summary>
    public class SetUserFavoriteGalleryDisplayRequest
    {
        /// <summary>
        /// gets/sets list or thumbnails
        /// </summary>
        public string Display { get; set; } = string.Empty;
    }
}

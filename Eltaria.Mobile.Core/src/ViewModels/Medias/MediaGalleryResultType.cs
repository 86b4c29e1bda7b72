namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    /// <summary>
    /// The result type of the media result
    /// </summary>
    public enum MediaGalleryResultType
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Deletion
        /// </summary>
        Deletion,

        /// <summary>
        /// Media Transformation
        /// </summary>
        Transformation,
        
        /// <summary>
        /// Change between items within the media result
        /// </summary>
        Change
    }
}

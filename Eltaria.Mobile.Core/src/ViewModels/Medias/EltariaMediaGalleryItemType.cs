namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    /// <summary>
    /// The Type of the TypeMediaItem
    /// </summary>
    public enum EltariaMediaGalleryItemType
    {
        /// <summary>
        /// The Media Item is an Image
        /// </summary>
        Image,

        /// <summary>
        /// The Media Item is an Remote Video
        /// </summary>
        Video,

        /// <summary>
        /// The Media Item is an Local Video
        /// </summary>
        LocalVideo,
        /// <summary>
        /// The Media Item is an animated Gif
        /// </summary>
        Gif
    }
}

namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    /// <summary>
    /// The type of media transformation
    /// </summary>
    public enum MediaTransformationType
    {
        /// <summary>
        /// No Media Transformation
        /// </summary>
        None,

        /// <summary>
        /// Rotation
        /// </summary>
        Rotation,
    }
}

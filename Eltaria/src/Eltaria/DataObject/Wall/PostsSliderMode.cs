namespace Eltaria.DataObject.Wall
{
    /// <summary>
    /// Manage display mode of the slider on Wall page
    /// </summary>
    public enum PostsSliderMode
    {
        /// <summary>
        /// Post is not on slider
        /// </summary>
        None = 0,

        /// <summary>
        /// Use InTile mode
        /// </summary>
        InTile = 1,

        /// <summary>
        /// Display as banner
        /// </summary>
        Banner = 2,

        /// <summary>
        /// Display in carousel center
        /// </summary>
        Carousel = 3
    }
}

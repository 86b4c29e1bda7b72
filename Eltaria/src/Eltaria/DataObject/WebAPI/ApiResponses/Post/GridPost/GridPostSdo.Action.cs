namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost
{
    /// <summary>
    /// Represents the actions that can be performed on a grid post.
    /// </summary>
    public class GridPostActionsSdo
    {
        /// <summary>
        /// Gets or sets a value indicating whether the post can receive likes.
        /// </summary>
        public bool CanHaveLikes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post can receive comments.
        /// </summary>
        public bool CanHaveComments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post can be shared.
        /// </summary>
        public bool CanShare { get; set; }
    }
}

namespace Eltaria.DataObject.Post.Likes
{
    /// <summary>
    /// Result from PostSocService.RemoveLike
    /// </summary>
    public class RemoveLikeResultSdo
    {
        /// <summary>
        /// Null if LikeWasAlreadyRemoved, otherwise number of likes anyway
        /// </summary>
        public int? NewLikeCount { get; set; }

        /// <summary>
        /// Whether the like existed before the removal was requested.
        /// </summary>
        public bool LikeWasExisting { get; set; }

        public bool LikeWasAlreadyRemoved { get; set; }
    }
}

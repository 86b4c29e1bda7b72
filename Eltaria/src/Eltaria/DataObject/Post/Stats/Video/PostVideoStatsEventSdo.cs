namespace Eltaria.DataObject.Post.Stats.Video
{
    /// <summary>
    /// Les interaction possibles sur une vidéo d'un post
    /// </summary>
    public enum PostVideoStatsEventSdo
    {
        /// <summary>
        /// Play
        /// </summary>
        Play
    }
}

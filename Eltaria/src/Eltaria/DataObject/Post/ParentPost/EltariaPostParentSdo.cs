using System;

namespace Eltaria.DataObject.Post.ParentPost
{
    /// <summary>
    /// Info du post parent (pour un retweet)
    /// </summary>
    public class EltariaPostParentSdo
    {
        /// <summary>
        /// Creation date of the parent post being retweeted.
        /// </summary>
        public DateTime CreatedAt { get; set; }
        public string Image { get; set; }
        public string Text { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// Author shown with the parent post inside the retweet.
        /// </summary>
        public EltariaPostParentAuthorSdo Author { get; set; }
        public EltariaPostParentMetasSdo Metas { get; set; }
    }
}

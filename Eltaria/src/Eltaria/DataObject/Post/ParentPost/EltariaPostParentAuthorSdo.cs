#if NETSTANDARD

namespace Eltaria.DataObject.Post.ParentPost
{
    /// <summary>
    /// Info sur l'auteur d'un post parent (d'un retweet)
    /// </summary>
    public class EltariaPostParentAuthorSdo
    {
        public string Image { get; set; }
        public string Name { get; set; }
        public string PermalinkName { get; set; }
    }
}
#endif

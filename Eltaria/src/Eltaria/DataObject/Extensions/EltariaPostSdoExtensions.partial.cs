using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Extensions
{
    public static class EltariaPostSdoExtensions
    {
        public static bool IsBookmarked(this EltariaPostSdo post) => post.BookmarkInfos != null;

        /// <summary>
        /// Posts with no PostSocType can always be bookmarked. A null subtype is passed as its
        /// default value.
        /// </summary>
        public static bool CanBeBookmarked(this EltariaPostSdo post) => post.PostSocType?.CanBeBookmarked(post.PostSocSubType ?? default) ?? true;

        /// <summary>
        /// Content published by the company rather than created by a user (UGC: user posts, ideas,
        /// user quick polls); a post with no type counts as the company's.
        /// </summary>
        public static bool IsAdminContent(this EltariaPostSdo post) => !(post.PostSocType?.IsUgcContent(post.PostSocSubType) ?? false);
    }
}

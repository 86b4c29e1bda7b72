/*
 * Picks which text of a wall post to show. The wall title is used only when the post has a
 * non-blank social account display name. Otherwise the wall text becomes the description, so at
 * most one of the two is non-empty.
 */
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class EltariaPostSdoExtensions
    {
        public static string GetTitle(
            this EltariaPostSdo post)
        {
            var title = post.WallTitle();

            if (post.SocialAccountDisplayName.IsNullOrWhiteSpace())
            {
                title = string.Empty;
            }

            // A whitespace-only title comes back as empty, so GetDescription's blank check and
            // callers see a single empty form.
            if (string.IsNullOrWhiteSpace(title))
                return string.Empty;

            return title;
        }

        public static string GetDescription(
            this EltariaPostSdo post)
        {
            if (!string.IsNullOrWhiteSpace(post.GetTitle()))
                return string.Empty;

            return post.WallText();
        }
    }
}

/*
 * Keeps the post display types that have video enabled. It answers for a display type directly, or
 * for a post type and subtype by first mapping them with EvaluatePostDisplayType.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Media.Embed
{
    public class PlatformVideoConfigSdo
    {
        public List<PostDisplayTypeSdo> PostDisplayTypes { get; set; } = new List<PostDisplayTypeSdo>();

        public bool IsVideoEnabledForPostDisplayType(PostDisplayTypeSdo pdt)
        {
            // A null list, which the setter allows, means video is off for every display type.
            if (PostDisplayTypes == null)
            {
                return false;
            }

            return PostDisplayTypes.Contains(pdt);
        }

        /// <summary>
        /// Both overloads, one taking a nullable subtype and one not, map to a display type and
        /// then defer to the list check.
        /// </summary>
        public bool IsVideoEnabledForPostType(PostSocTypeSdo pst, PostSocSubtypeSdo? subType)
        {
            var pdt = pst.EvaluatePostDisplayType(subType);
            return IsVideoEnabledForPostDisplayType(pdt);
        }

        public bool IsVideoEnabledForPostType(PostSocTypeSdo pst, PostSocSubtypeSdo subType)
        {
            var pdt = pst.EvaluatePostDisplayType(subType);
            return IsVideoEnabledForPostDisplayType(pdt);
        }
    }
}

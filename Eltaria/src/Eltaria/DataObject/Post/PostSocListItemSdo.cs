/*
 * Holds one row of a post list; the subtype is stored as a string and exposed as a nullable enum
 * through SubType.
 */
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Post
{
    public class PostSocListItemSdo
    {
        public Guid Id { get; set; }
        public string PictureUrl { get; set; }
        public string AlternativePictrueUrl { get; set; }
        public string Title { get; set; }
        public PostSocTypeSdo Type { get; set; }

        public string SubTypeStr { get; set; }

        /// <summary>
        /// In the getter, a blank string gives usc_url for usc posts and null for other types; a
        /// non-blank string is parsed by ToEnumSafe.
        /// </summary>
        public PostSocSubtypeSdo? SubType
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SubTypeStr))
                {
                    if (Type == PostSocTypeSdo.usc)
                    {
                        return PostSocSubtypeSdo.usc_url;
                    }
                    return default(PostSocSubtypeSdo?);
                }
                return (SubTypeStr ?? string.Empty).ToEnumSafe<PostSocSubtypeSdo>(true);
            }
            set
            {
                // Setting null clears the string, after which a usc post reads back as usc_url
                // rather than null.
                SubTypeStr = value.HasValue ? value.ToString() : null;
            }
        }

        public PostSocStateSdo State { get; set; }
        public DateTime UpdateDate { get; set; }
        public UserLightSdo Creator { get; set; }
    }
}

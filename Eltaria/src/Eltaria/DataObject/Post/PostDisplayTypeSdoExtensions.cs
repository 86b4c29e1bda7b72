namespace Eltaria.DataObject.Post
{
    using Eltaria.DataObject.Extensions;
    using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
    using System;
    using System.Linq;

    public static class PostDisplayTypeSdoExtensions
    {
        /// <summary>
        /// Admin content is anything that is neither UGC nor one of the always-hidden types.
        /// </summary>
        public static bool IsAdminContent(this PostDisplayTypeSdo t)
        {
            return !t.IsUgc() && !t.IsAlwaysHiddenType();
        }

        public static bool IsUgc(this PostDisplayTypeSdo t)
        {
            // Relies on enum member names: any new member whose name starts with "Ugc" is treated
            // as UGC. Renaming a member changes this result.
            string enumValue = t.ToString();
            return enumValue.StartsWith("Ugc");
        }

        /// <summary>
        /// Return the Lang Label Key for a PostDisplayType.
        /// </summary>
        /// <param name="t">Post Display Type.</param>
        /// <param name="isUserDisplay">Is this type default text for user timeline or for BackOffice ?.</param>
        /// <returns>Lang Label.</returns>
        public static string GetLabelKey(this PostDisplayTypeSdo t, bool isUserDisplay = false)
        {
            // Names shared with PostSocTypeSdo take that type's text key first, and the case of
            // the name is ignored.
            var enumValue = t.ToString();
            var socType = enumValue.ToEnumSafe<PostSocTypeSdo>(true);
            if (socType.HasValue)
            {
                return socType.Value.GetTextKey();
            }

            // On the user timeline a UGC poll uses the admin poll label.
            if (isUserDisplay && t == PostDisplayTypeSdo.UgcPoll)
            {
                t = PostDisplayTypeSdo.AdminPoll;
            }

            // For example, News gives "MANAGECONTENT_QUICKFILTER_POSTTYPE_NEWS".
            return "MANAGECONTENT_QUICKFILTER_POSTTYPE_" + t.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Return whether the PostDisplayType is one of the default <c>(MyCause)</c> types that can't be selected.
        /// </summary>
        /// <param name="t">Post Display Type.</param>
        /// <returns>True : Type is always hidden - False : Not always hidden.</returns>
        public static bool IsAlwaysHiddenType(this PostDisplayTypeSdo t)
        {
            switch (t)
            {
                case PostDisplayTypeSdo.None:
                case PostDisplayTypeSdo.Video:
                case PostDisplayTypeSdo.SupportMyCause:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// hasVideo is checked before hasAudio, so a UgcWrite post with both becomes Video.
        /// </summary>
        public static CreateContentUgcTypeSdo GetCreateContentUgcType(
            this PostDisplayTypeSdo displayType,
            bool hasVideo,
            bool hasAudio)
        {
            switch (displayType)
            {
                case PostDisplayTypeSdo.UgcLink:
                    return CreateContentUgcTypeSdo.Link;
                case PostDisplayTypeSdo.UgcWrite:
                    if (hasVideo)
                    {
                        return CreateContentUgcTypeSdo.Video;
                    }

                    if (hasAudio)
                    {
                        return CreateContentUgcTypeSdo.Audio;
                    }

                    return CreateContentUgcTypeSdo.Photo;
                case PostDisplayTypeSdo.UgcIdea:
                    return CreateContentUgcTypeSdo.Idea;
                case PostDisplayTypeSdo.UgcPoll:
                    return CreateContentUgcTypeSdo.Poll;
                case PostDisplayTypeSdo.UgcLinkedinImported:
                    return CreateContentUgcTypeSdo.LinkedinImported;
                default:
                    // Any non-UGC type, and any UGC type not listed here, throws.
                    throw new ArgumentOutOfRangeException(nameof(displayType));
            }
        }

        public static bool IsUgcSocialNetworks(this PostDisplayTypeSdo t)
        {
            switch (t)
            {
                case PostDisplayTypeSdo.UgcFacebook:
                case PostDisplayTypeSdo.UgcLinkedin:
                case PostDisplayTypeSdo.UgcTwitter:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Check if the <see cref="PostDisplayTypeSdo"/> can be chose in the admin
        /// when a new channel content is created.
        /// </summary>
        /// <param name="t">Post Display Type.</param>
        /// <returns>True : Yes --- False : No.</returns>
        public static bool IsChannelContentAdminProperty(this PostDisplayTypeSdo t)
        {
            // The SupportMyCause check is already covered by IsAlwaysHiddenType, because that type
            // is always hidden.
            if (t.IsAlwaysHiddenType()) return false;
            if (t.IsUgcSocialNetworks()) return false;
            if (t == PostDisplayTypeSdo.SupportMyCause) return false;

            return true;
        }

        /// <summary>
        /// Check if the <see cref="PostDisplayTypeSdo"/> can be chose in the editor DDL
        /// when a new channel content is created.
        /// </summary>
        /// <param name="t">Post Display Type.</param>
        /// <returns>True : Yes --- False : No.</returns>
        public static bool IsChannelContentEditorProperty(this PostDisplayTypeSdo t)
        {
            // Unlike the admin list, the editor list also excludes every UGC type.
            if (t.IsUgc()) return false;
            if (t.IsAlwaysHiddenType()) return false;
            if (t.IsUgcSocialNetworks()) return false;
            if (t == PostDisplayTypeSdo.SupportMyCause) return false;

            return true;
        }

        /// <summary>
        /// Retreive the <see cref="System.ComponentModel.DataAnnotations.DisplayAttribute.Order"/>.
        /// </summary>
        /// <param name="t">
        /// The current enum value.
        /// </param>
        /// <returns>
        /// the order or 99.
        /// </returns>
        public static int GetOrder(this PostDisplayTypeSdo t)
        {
            // Reads the Display attribute through reflection. A value with no named member, such
            // as a combined or out-of-range cast value, gets no attribute and falls back to 99.
            var display = t.GetType()
                .GetMember(t.ToString())
                .FirstOrDefault()
                ?.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), true)
                .Cast<System.ComponentModel.DataAnnotations.DisplayAttribute>()
                .FirstOrDefault();
            return display?.Order ?? 99;
        }

        /// <summary>
        /// Check if this PostDisplayType should be proposed in a calendar type filter (not in post type filter).
        /// </summary>
        /// <param name="pdt">
        /// PostDisplayTypeSdo.
        /// </param>
        /// <returns>
        /// False if SupportMyCause, None, Video, UgcFacebook, UgcTwitter, UgcLinkedIn.
        /// </returns>
        public static bool IsDisplayedInCalendarFilters(this PostDisplayTypeSdo pdt)
        {
            return !(pdt == PostDisplayTypeSdo.SupportMyCause ||
                   pdt == PostDisplayTypeSdo.None ||
                   pdt == PostDisplayTypeSdo.Video ||
                   pdt.IsUgcSocialNetworks());
        }

        /// <summary>
        /// Check if this PostDisplayType can be added to a campaign.
        /// </summary>
        /// <param name="pdt">
        /// PostDisplayTypeSdo.
        /// </param>
        /// <returns>
        /// True if content can be added to campaign.
        /// </returns>
        public static bool CanHaveCampaigns(this PostDisplayTypeSdo pdt)
        {
            // None is allowed, as is every UGC type except polls and the social-network imports.
            // Quiz, AdminPoll and Live are excluded.
            return pdt == PostDisplayTypeSdo.None
                || pdt == PostDisplayTypeSdo.Edito
                || pdt == PostDisplayTypeSdo.Imported
                || pdt == PostDisplayTypeSdo.News
                || pdt == PostDisplayTypeSdo.Content
                || pdt == PostDisplayTypeSdo.UgcLink
                || pdt == PostDisplayTypeSdo.UgcWrite
                || pdt == PostDisplayTypeSdo.UgcIdea
                || pdt == PostDisplayTypeSdo.UgcLinkedinImported;
        }

        /// <summary>
        /// Check if this PostDisplayType can be add to a newsletter.
        /// </summary>
        /// <param name="pdt">
        /// PostDisplayTypeSdo.
        /// </param>
        /// <returns>
        /// True if content can be add to newsletter.
        /// </returns>
        public static bool CanBeInNewsletter(this PostDisplayTypeSdo pdt)
        {
            // Same as the campaign list, plus Quiz and AdminPoll.
            return pdt == PostDisplayTypeSdo.None
                || pdt == PostDisplayTypeSdo.Edito
                || pdt == PostDisplayTypeSdo.Imported
                || pdt == PostDisplayTypeSdo.News
                || pdt == PostDisplayTypeSdo.Content
                || pdt == PostDisplayTypeSdo.Quiz
                || pdt == PostDisplayTypeSdo.AdminPoll
                || pdt == PostDisplayTypeSdo.UgcLink
                || pdt == PostDisplayTypeSdo.UgcWrite
                || pdt == PostDisplayTypeSdo.UgcIdea
                || pdt == PostDisplayTypeSdo.UgcLinkedinImported;
        }

        /// <summary>
        /// Check if a Bot can push content with this PostDisplayType.
        /// </summary>
        /// <param name="pdt">
        /// PostDisplayTypeSdo.
        /// </param>
        /// <returns>
        /// True if Bot can push content.
        /// </returns>
        public static bool BotCanPushPostDisplayType(this PostDisplayTypeSdo pdt)
        {
            // Unlike the campaign and newsletter lists, None is excluded, while Live and UgcPoll
            // are allowed.
            return pdt == PostDisplayTypeSdo.Edito
                || pdt == PostDisplayTypeSdo.News
                || pdt == PostDisplayTypeSdo.Quiz
                || pdt == PostDisplayTypeSdo.Content
                || pdt == PostDisplayTypeSdo.Live
                || pdt == PostDisplayTypeSdo.UgcLink
                || pdt == PostDisplayTypeSdo.UgcWrite
                || pdt == PostDisplayTypeSdo.UgcIdea
                || pdt == PostDisplayTypeSdo.UgcPoll
                || pdt == PostDisplayTypeSdo.AdminPoll
                || pdt == PostDisplayTypeSdo.Imported
                || pdt == PostDisplayTypeSdo.UgcLinkedinImported;
        }
    }
}

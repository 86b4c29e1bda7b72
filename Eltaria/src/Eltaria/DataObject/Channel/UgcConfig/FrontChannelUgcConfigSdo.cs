using Eltaria.DataObject.Channel.UgcConfig.AIModeration;
using Eltaria.DataObject.Tag;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Channel.UgcConfig
{
    /// <summary>
    /// Settings for user-posted content in one channel. Every new instance gets a fresh random Id,
    /// so an object built or deserialized without an Id never carries an empty Guid. A null
    /// AudienceId means no audience is set. The lists and both settings objects start as null and
    /// stay null until assigned, so readers must check them.
    /// </summary>
    public class FrontChannelUgcConfigSdo
    {

        /// <summary>
        /// Config id
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Channel id
        /// </summary>
        public Guid ChannelId { get; set; }

        /// <summary>
        /// Audience id
        /// </summary>
        public Guid? AudienceId { get; set; }

        /// <summary>
        /// Audience name if exists
        /// </summary>
        public string AudienceName { get; set; }

        /// <summary>
        /// Ugc types allowed in Channel
        /// </summary>
        public List<CreateContentUgcTypeSdo> UgcTypes { get; set; }

        /// <summary>
        /// List of categories the user can choose when creating content in the channel.
        /// </summary>
        public List<PostTagLightSdo> Categories { get; set; }

        /// <summary>
        /// Confirms that the provided ugc is moderated
        /// </summary>
        public bool IsModerated { get; set; }

        /// <summary>
        /// This flag will be set when all the categories are allowed for the channel
        /// </summary>
        public bool AllowAllCategories { get; set; }

        /// <summary>
        /// The ai moderation flag can enable or disable automatic ai moderation for ugc on some channel types, when enabled this field contains ai moderation settings
        /// </summary>
        public ChannelAutomaticAIUgcModerationSettingsSdo AutomaticAIPostModerationSettings { get; set; }

        /// <summary>
        /// Content moderation settings on the channel
        /// </summary>
        public ChannelUgcModerationSettingsSdo ModerationSettings { get; set; }

    }
}

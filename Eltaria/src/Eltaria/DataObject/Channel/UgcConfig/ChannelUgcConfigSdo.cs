/*
 * UGC configuration for one channel: moderation flags, optional AI and manual moderation settings,
 * allowed content types and category ids.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Channel.UgcConfig.AIModeration;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Eltaria.DataObject.Channel.UgcConfig
{
    public class ChannelUgcConfigSdo
    {
        /// <summary>
        /// Every new instance gets a fresh random id; a value set afterwards, such as by
        /// deserialization, replaces it.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid ChannelId { get; set; }
        public Guid? AudienceId { get; set; }
        public bool IsModerated { get; set; }
        public bool AllowAllCategories { get; set; }
        public ChannelAutomaticAIUgcModerationSettingsSdo AutomaticAIPostModerationSettings { get; set; }
        public ChannelUgcModerationSettingsSdo ModerationSettings { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so a new config can be filled straight away.
        /// </summary>
        public List<CreateContentUgcTypeSdo> UgcTypes { get; set; } = new List<CreateContentUgcTypeSdo>();
        public List<Guid> Categories { get; set; } = new List<Guid>();
    }
}

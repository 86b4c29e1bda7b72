/*
 * Automatic AI moderation settings: a shareable-only flag, covered content types and optional
 * thresholds.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Eltaria.DataObject.Channel.UgcConfig.AIModeration
{
    public class ChannelAutomaticAIUgcModerationSettingsSdo
    {
        [Required]
        public bool OnlyForShareable { get; set; }
        /// <summary>
        /// Required on a list only rejects null, so an empty list passes validation.
        /// </summary>
        [Required]
        public List<CreateContentUgcTypeSdo> OnlyForTypes { get; set; } = new List<CreateContentUgcTypeSdo>();
        public ChannelAutomaticAIUgcModerationThresholdSettingsSdo ThresholdSettings { get; set; }
    }
}

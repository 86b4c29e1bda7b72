/*
 * Two optional percentages, each validated to 0 through 100; null passes Range and leaves that
 * threshold unset.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Channel.UgcConfig.AIModeration
{
    public class ChannelAutomaticAIUgcModerationThresholdSettingsSdo
    {
        [Range(0, 100)]
        public int? ThresholdForPublish { get; set; }
        [Range(0, 100)]
        public int? ThresholdForRefusal { get; set; }
    }
}

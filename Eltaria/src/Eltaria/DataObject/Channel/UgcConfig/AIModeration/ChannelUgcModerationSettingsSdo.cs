/*
 * Wraps optional custom compliance guidelines, which are null unless set.
 */
namespace Eltaria.DataObject.Channel.UgcConfig.AIModeration
{
    public class ChannelUgcModerationSettingsSdo
    {
        public ChannelCustomComplianceGuidelinesSdo CustomComplianceGuidelines { get; set; }
    }
}

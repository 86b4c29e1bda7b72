/*
 * A titled guideline; Required makes Title and Description fail validation when null, empty or
 * whitespace.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Channel.UgcConfig.AIModeration
{
    public class ChannelCustomComplianceGuidelinesSdo
    {
        [Required]
        public string Title { get; set; }
        [Required]
        public string Description { get; set; }
    }
}

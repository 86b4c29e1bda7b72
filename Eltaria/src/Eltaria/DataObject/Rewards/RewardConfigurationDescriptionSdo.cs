/*
 * One language's description of a reward configuration: a display name, a description, the button
 * text and an optional image, with flags for the default language and for being active.
 */
using System;

namespace Eltaria.DataObject.Rewards
{
    public class RewardConfigurationDescriptionSdo
    {
        public Guid ConfId { get; set; }
        public Eltaria.DataObject.Language.LanguageSdo Language { get; set; }
        public bool IsDefault { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }
        public string ActionButton { get; set; }
        public Guid? ImageMediaId { get; set; }
        public string ImageShort { get; set; }
        public bool isActive { get; set; }

        public RewardConfigurationDescriptionSdo()
        {

        }
    }
}

/*
 * Holds one language's display texts for a configuration, linked through ConfId, with an optional
 * image media id, a short image string, and default and active flags.
 */
using Eltaria.DataObject.Language;
using System;

namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyConfigurationDescriptionSdo
    {
        public BonuslyConfigurationDescriptionSdo()
        {

        }

        public Guid ConfId { get; set; }
        public LanguageSdo Language { get; set; }
        public bool IsDefault { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ActionButton { get; set; }
        public Guid? ImageMediaId { get; set; }
        public string ImageShort { get; set; }
        public bool isActive { get; set; }
    }
}

/*
 * Moderation settings for one category: a bad-term list, an active flag and the offensive
 * blacklist switch, with a factory for an inactive config and a test for whether any moderation
 * applies at all.
 */
using Eltaria.DataObject.PermissionScope;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Moderation
{
    public class ModerationConfigSdo
    {
        public List<string> BadTerms { get; set; } = new List<string>();
        public bool IsActive { get; set; } = true;
        public ModerationConfigSdo() { }

        public ModerationConfigCategorySdo Category { get; set; }

        public bool UseOffensiveBlackList { get; set; }

        public static ModerationConfigSdo GetNoModerationConfig(ModerationConfigCategorySdo cat)
        {
            return new ModerationConfigSdo { Category = cat, IsActive = false };
        }

        /// <summary>
        /// True when inactive, or when active with the blacklist off and no bad terms; e.g.
        /// IsActive true, UseOffensiveBlackList false, BadTerms null gives true.
        /// </summary>
        public bool IsNoModeration()
        {
            if (!this.IsActive)
            {
                return true;
            }

            return this.UseOffensiveBlackList == false && !this.BadTermsSafe().Any();
        }

        /// <summary>
        /// Returns the stored list itself, or a fresh empty list when it is null, without assigning
        /// that list back.
        /// </summary>
        public List<string> BadTermsSafe()
        {
            return BadTerms == null ? new List<string>() : BadTerms;
        }
    }
}

/*
 * Carries a post's identifiers, type, subtype, state, channels and display type. IsUgcContent
 * hands the type and the optional subtype to an extension method on PostSocTypeSdo.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Requirement
{
    public class PostRequirementInfosSdo
    {
        public PostRequirementInfosSdo() { }

        public Guid PotId { get; set; }

        public Guid CopId { get; set; }

        public Guid AuthorId { get; set; }

        public PostSocTypeSdo PostSocType { get; set; }

        public string SubTypeStr { get; set; }

        /// <summary>
        /// Nullable, and passed as is to IsUgcContent, so a null subtype reaches that check
        /// unchanged.
        /// </summary>
        public PostSocSubtypeSdo? SubType { get; set; }

        public List<Guid> ChannelIds { get; set; }

        public PostSocStateSdo State { get; set; }

        public PostDisplayTypeSdo PostDisplayType { get; set; }

        public Guid? AudienceRuleId { get; set; }

        public bool IsUgcContent()
        {
            return this.PostSocType.IsUgcContent(this.SubType);
        }
    }
}

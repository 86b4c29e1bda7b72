/*
 * Image tile whose constructor fixes the content type to SupportMyCause, the post type to poll and
 * the subtype to poll_survey. It carries the project state and id, its own color set, a
 * participation flag and four optional phase dates.
 */
using System;
using Eltaria.DataObject.Content.Tiles.PostSocTiles;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SupportMyCause;

namespace Eltaria.DataObject.Content.Tiles
{
    public class SmcContentTileSdo : PostSocImageContentTileSdo
    {
        public SmcContentTileSdo() : base(ContentTypeDiscriminatorSdo.SupportMyCause, PostSocTypeSdo.poll, PostSocSubtypeSdo.poll_survey)
        { }

        public SmcProjectStateSdo State { get; set; }
        public Guid SmcId { get; set; }
        public SmcColorsSdo Colors { get; set; }

        public bool HasParticipated { get; set; }

        /// <summary>
        /// Each phase date is nullable, so any of the four can be absent on its own.
        /// </summary>
        public DateTime? SubmissionEndDate { get; set; }
        public DateTime? VotingStartDate { get; set; }
        public DateTime? DeliberationStartDate { get; set; }
        public DateTime? ResultsBeginDate { get; set; }
    }
}

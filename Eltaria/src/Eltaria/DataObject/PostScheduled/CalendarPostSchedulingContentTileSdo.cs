/*
 * Wraps a content tile together with the data of one scheduled share, so that the share can appear
 * as a calendar entry. It is tagged with the CalendarScheduledShare discriminator.
 */
using Eltaria.DataObject.Content.Tiles;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;
using Eltaria.DataObject.Post.Schedule;
using System;

namespace Eltaria.DataObject.PostScheduled
{
    public class CalendarPostSchedulingContentTileSdo : WrappedContentTileSdo
    {
        /// <summary>
        /// This fixed discriminator lets code that handles WrappedContentTileSdo tell this wrapper
        /// kind apart from the others.
        /// </summary>
        public override WrappedContentTileDiscriminatorSdo TileType => WrappedContentTileDiscriminatorSdo.CalendarScheduledShare;

        public string Comment { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime CreatedAt { get; set; }
        public Guid Id { get; set; }
        public bool IsPostAsYourOwn { get; set; }
        public DateTime ScheduledFor { get; set; }
        public PostScheduledStateSdo ScheduledState { get; set; }
        public PostSchedulingSocialAccountDataSdo SocialAccountData { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public string UserFullName { get; set; }
        public Guid UserId { get; set; }
        
        /// <summary>
        /// Only the wrapped tile goes to the base. Every scheduling property keeps its default
        /// until it is set.
        /// </summary>
        public CalendarPostSchedulingContentTileSdo(ContentTileSdo tile) : base(tile) { }
    }
}

/*
 * Pairs a grid post with a scheduled date and time, an identifier and a social network name.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost
{
    public class GridPostScheduledSdo
    {
        public GridPostSdo Post { get; set; }

        public Guid PscId { get; set; }

        public DateTime ScheduledDateTime { get; set; }

        public string SocialNetworkName { get; set; }
    }
}

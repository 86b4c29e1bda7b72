/*
 * Pairs an optional channel id with the date of the activity.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Channels
{
    public class ChannelActivity
    {
        public Guid? ChannelId { get; set; }

        public DateTime Date { get; set; }
    }
}

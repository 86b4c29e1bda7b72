/*
 * Groups the calendar cells of one Day. Total is set separately, so it need not equal the number
 * of Items, and Items is null until assigned.
 */
using Eltaria.DataObject.Social.Post;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpCalendarCellDataSdo
    {
        public DateTime Day { get; set; }
        public int Total { get; set; }
        public List<SmpCalendarCellSdo> Items { get; set; }

        public SmpCalendarCellDataSdo()
        {
        }
    }
}

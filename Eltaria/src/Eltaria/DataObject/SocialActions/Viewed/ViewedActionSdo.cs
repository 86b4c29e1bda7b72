/*
 * Carries a viewed action for one or more PotIds, with optional channel, date, app Guid and app
 * version.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Action;

namespace Eltaria.DataObject.SocialActions.Viewed
{
    public class ViewedActionSdo
    {
        public List<Guid> PotIds { get; set; }
        public Guid? ChannelId { get; set; }
        public DateTime? ActionDate { get; set; }
        public Guid? AppId { get; set; }
        public string AppVersion { get; set; }
    }
}

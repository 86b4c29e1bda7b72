/*
 * Describes one competition within a company and a channel, with display texts, media, a type, a
 * chat flag and an optional date window.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Media.MediaAccess;
using System;

namespace Eltaria.DataObject.Competition
{
    public class CompetitionSdo
    {
        public Guid CompanyId { get; set; }
        public Guid CompetitionId { get; set; }
        public Guid ChannelId { get; set; }
        /// <summary>
        /// Null when the competition is not tied to an audience.
        /// </summary>
        public Guid? AudienceId { get; set; }
        public CompetitionTypeSdo Type { get; set; }
        public MediaAccessSdo Image { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public MediaAccessSdo BackgroundMedia { get; set; }
        public bool HasChat { get; set; }
        /// <summary>
        /// Both dates are nullable, so a competition may have an open start, an open end, or
        /// neither.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsActive { get; set; }
        public string ShortName { get; set; }
        public string ChannelName { get; set; }
    }
}

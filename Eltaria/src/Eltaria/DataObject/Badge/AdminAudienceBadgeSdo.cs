/*
 * Describes one badge for an admin audience view: its id, title, two image strings, user total,
 * position, type, and active and secret flags. Contents holds one AdminAudienceBadgeContentSdo per
 * culture name.
 */
using Eltaria.DataObject.Badge.Enums;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge
{
    public class AdminAudienceBadgeSdo
    {
        public Guid Id { get; set; }
        public IEnumerable<AdminAudienceBadgeContentSdo> Contents { get; set; }
        public string Title { get; set; }
        public string ImageSmall { get; set; }
        public string ImageSmallOff { get; set; }
        public int NbTotalUsers { get; set; }
        public int Position { get; set; }
        public BadgeTypeSdo Type { get; set; }
        public bool IsActive { get; set; }
        public bool IsSecret { get; set; }
    }
}

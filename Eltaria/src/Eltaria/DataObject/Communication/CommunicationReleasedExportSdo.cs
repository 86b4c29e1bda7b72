/*
 * One exported row of mail statistics for a released communication, with opens and clicks split
 * between web and mobile.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class CommunicationReleasedExportSdo
    {
        public string Title { get; set; }
        public DateTime SendDate { get; set; }
        public int MailTargetedCount { get; set; }
        public int MailSentCount { get; set; }
        public int MailUniqueOpenCount { get; set; }
        public int MailOpenCount { get; set; }
        /// <summary>
        /// The web open count is never stored; it is total opens minus mobile opens, e.g. 120 opens
        /// with 45 mobile gives 75 web.
        /// </summary>
        public int MailOpenWebCount => MailOpenCount - MailOpenMobileCount;
        public int MailOpenMobileCount { get; set; }
        public int MailUniqueClicCount { get; set; }
        public int MailClicCount { get; set; }
        /// <summary>
        /// Recomputed on every read from the two stored click counts, e.g. 30 clicks with 12 mobile
        /// gives 18 web.
        /// </summary>
        public int MailClicWebCount => MailClicCount - MailClicMobileCount;
        public int MailClicMobileCount { get; set; }
        public bool IsPeriodic { get; set; }
        public bool IsCustomMailing { get; set; }
        public string Group { get; set; }
        public string Culture { get; set; }
        public string AudienceType { get; set; }
    }
}

/*
 * Holds newsletter rendering, scheduling and audience parameters plus the color theme. Two
 * settings are stored as nullable values behind non-null wrappers that supply defaults. Data
 * lacking them therefore still reads as the DYNAMIC title type and version 1.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterParametersSdo
    {
        public NewsletterThemeSdo NewsletterTheme { get; set; }
        public NewsletterSubjectTypeSdo? TitleTypeNullable { get; set; }
        /// <summary>
        /// Reading yields DYNAMIC while TitleTypeNullable is null. Every set stores a non-null
        /// value, so after any assignment the nullable side is no longer null.
        /// </summary>
        public NewsletterSubjectTypeSdo TitleType
        {
            get => TitleTypeNullable ?? NewsletterSubjectTypeSdo.DYNAMIC;
            set => TitleTypeNullable = value;
        }      
        public int? VersionNullable { get; set; }
        /// <summary>
        /// Example: a stored null reads as 1, and setting Version = 3 makes VersionNullable 3.
        /// </summary>
        public int Version
        {
            get => VersionNullable ?? 1;
            set => VersionNullable = value;
        }

        public NewsletterScheduleInfosSdo ScheduleInfos { get; set; }

        public NewsletterUserTargetingSdo UserTargeting { get; set; }

        public int NbMaxDays { get; set; } = 2;
        public NewsletterAudienceTypeSdo AudienceType { get; set; }
        public bool IsCustomMaillingListNewsLetter { get; set; }
        public bool IsOriginalUrl { get; set; }

        public bool IsInternalNewsPublic { get; set; }
        public bool IsForcedCulture { get; set; }
        public bool IsOnlyCustomMailingList { get; set; }

        /// <summary>
        /// Both override dictionaries have no initializer and are null until assigned.
        /// </summary>
        public Dictionary<string, string> SeeMoreTextLinkOverrides { get; set; }
        public Dictionary<string, string> ShareTextLinkOverrides { get; set; }
    }
    /// <summary>
    /// Theme colors are free-form strings, with no format check in this class.
    /// </summary>
    public class NewsletterThemeSdo
    {
        public string ColorBackground { get; set; }
        public string ColorBackground2 { get; set; }
        public string ColorTextArea { get; set; }
        public string ColorFontGeneral { get; set; }
        public string ColorFontGeneral2 { get; set; }
        public string ColorFontGeneral3 { get; set; }
        public string ColorFontTitle { get; set; }
        public string ColorFontLink { get; set; }
        public string ColorFontLink2 { get; set; }
        public string ColorBackgroundTitle { get; set; }
        public string ColorBackgroundButton { get; set; }
        public string ColorFontButton { get; set; }
        public Guid? Id { get; set; }
    }
}

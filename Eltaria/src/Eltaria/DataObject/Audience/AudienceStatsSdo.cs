/*
 * Gathers per-audience counts of users and linked items, two company feature flags, one Display
 * switch for each count, and the audience's name details. Every Display flag starts true, so a new
 * instance shows every count until a producer turns one off.
 */
namespace Eltaria.DataObject.Audience
{
    public class AudienceStatsSdo
    {
        /// <summary>
        /// The counts default to zero, so a count left unset and a real zero look the same to
        /// whoever reads them.
        /// </summary>
        public int NbUsers { get; set; }
        public int NbChallenges { get; set; }
        public int NbCampaigns { get; set; }
        public int NbChannels { get; set; }
        public int NbNewsletters { get; set; }
        public int NbPosts { get; set; }
        public int NbManagedRooms { get; set; }
        public int NbAlerts { get; set; }
        public int NbBadges { get; set; }
        public int NbKudos { get; set; }
        public int NbSupportMyCause { get; set; }
        public int NbUserRequestForm { get; set; }
        public int NbCustomActions { get; set; }
        public int NbWallOfFames { get; set; }

        /// <summary>
        /// These two flags describe the company rather than the audience and have no Display switch
        /// of their own.
        /// </summary>
        public bool CompanyHasCrossOrgChannels { get; set; }

        public bool IsPublicChannelFeatureEnabled { get; set; }

        public bool DisplayPostStats { get; set; } = true;
        public bool DisplayNewsletterStats { get; set; } = true;
        public bool DisplayCampaignStats { get; set; } = true;
        public bool DisplayChallengeStats { get; set; } = true;
        public bool DisplayChannelStats { get; set; } = true;
        public bool DisplayManagedRoomStats { get; set; } = true;
        public bool DisplayAlertStats { get; set; } = true;
        public bool DisplayBadgeStats { get; set; } = true;
        public bool DisplayKudosStats { get; set; } = true;
        public bool DisplaySupportMyCauseStats { get; set; } = true;
        public bool DisplayUserRequestFormStats { get; set; } = true;
        public bool DisplayCustomActionsStats { get; set; } = true;
        public bool DisplayWallOfFamesStats { get; set; } = true;
        /// <summary>
        /// Name, status and calculated or scoped state of the audience these figures describe; null
        /// unless a producer assigns it.
        /// </summary>
        public AudienceNameInfosSdo AudienceNameInfos { get; set; }

    }
}

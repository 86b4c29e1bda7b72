/*
 * String keys for extra notification metadata, such as a vote date and campaign header and text
 * colours.
 */
namespace Eltaria.DataObject.Notifications
{
    public static class NotificationMetadataKeys
    {
        public const string SmcVoteDate = "smc_vote_date";
        public const string PropositionTitle = "smc_proposition_title";
        public const string CampaignColorHeader = "cmp_color_header";
        public const string CampaignColorText = "cmp_color_text";
    }
}

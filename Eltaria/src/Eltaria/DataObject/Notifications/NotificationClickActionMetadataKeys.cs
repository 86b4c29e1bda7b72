/*
 * String keys for the metadata a notification click action carries, one constant per referenced
 * entity or setting.
 */
namespace Eltaria.DataObject.Notifications
{
    public static class NotificationClickActionMetadataKeys
    {
        /// <summary>
        /// Being const, each value is copied into calling code when that code compiles, so changing
        /// a string needs the callers rebuilt.
        /// </summary>
        public const string PostId = "post_id";
        public const string CommentId = "comment_id";
        public const string ChallengeId = "challenge_id";
        public const string MailId = "mail_id";
        public const string BadgeId = "badge_id";
        public const string UserId = "user_id";
        /// <summary>
        /// Some values are abbreviated, such as rdn_id here, so a key string can't be derived from
        /// its constant's name.
        /// </summary>
        public const string RedemptionId = "rdn_id";
        public const string RewardId = "rwd_id";
        public const string MatchId = "match_id";
        public const string RoomGroup = "room_group";
        public const string RoomGroupId = "room_group_id";
        public const string RoomName = "room_name";
        public const string RoomConversationType = "room_conversation_type";
        public const string RoomIsEncrypted = "room_isencrypted";
        public const string RoomMediaShortId = "room_media_short_id";
        public const string RoomOtherParticipantId = "room_other_participant_id";
        public const string SMCProjectId = "smcproject_id";
        public const string SMCProjectStateCode = "smcproject_state";
        public const string SMCPropositionId = "smcproposition_id";
        public const string SocialAccountId = "soa_id";
        public const string QuestionnaireStateCode = "questionnaire_state";
        public const string PostSocType = "post_soctype";
        public const string PostSocSubType = "post_subtype";
        /// <summary>
        /// Same string as NotificationMetadataKeys.PropositionTitle, so both constants address a
        /// single metadata entry.
        /// </summary>
        public const string SMCPropositionTitle = "smc_proposition_title";
        public const string NetworkDisplayName = "son_displayname";
        public const string NetworkName = "son_name";

        /// <summary>
        /// Keys below the blank line use camel case rather than snake case, so each key must come
        /// from its constant, not from a naming pattern.
        /// </summary>
        public const string ExportId = "exportId";
        public const string BaseUrl = "baseUrl";
        public const string MinVersion = "minVersion";
        public const string Uri = "uri";
        public const string ExternalUrl = "external_url";
        public const string UserKudosId = "userkudos_id";
        public const string UserRequestId = "userrequest_id";
        public const string ScheduledShareId = "scheduledshare_id";
        public const string PostSocContentId = "psc_id";
    }
}

/*
 * Names the kind of change an admin action log entry records, from badge and company setting edits
 * to user group, room and anonymisation operations.
 */
namespace Eltaria.DataObject.AdminActionsLog
{
    /// <summary>
    /// List of methods, methodes names should be self explanatory
    /// </summary>
    public enum AdminActionLogMethodSdo
    {
        None,
        AddOrEditBadge,
        RemoveBadgeFromCompany,
        AddBadgeToUser,
        RemoveBadgeFromUser,
        CompanyStringSettingChanged,
        CompanyBoolSettingChanged,
        AddCustomSocialActionToUser,
        RemoveCustomSocialActionFromUser,
        ReactivateCustomSocialActionToUser,
        EditCustomActionType,
        UserGroupUpdated,
        UserGroupSubGroupsChanged,
        /// <summary>
        /// Pinned to 30 instead of following UserGroupSubGroupsChanged, which is 12.
        /// </summary>
        SocialAccountCompanyCreated = 30,
        /// <summary>
        /// Pinned to 13, so implicit numbering resumes from here: EditChannelPermission is 14,
        /// EditPermission 15, and so on down the list.
        /// </summary>
        SocialAccountCompanyEdited = 13,
        EditChannelPermission,
        EditPermission,
        PostSocUpdated,
        LiveStateUpdated,
        Add,
        Edit,
        Delete,
        NlPaused,
        UserGroupAdded,
        UserGroupDeleted,
        UserGroupPermissionsUpdated,
        PlantTree,
        CancelReminders,
        PostModerated,
        UpdateAutoGifter,
        SocialAccountCompanyDeactivated,
        SocialAccountCompanyStopped,
        EditRoom,
        ChangeRoomState,
        Anonymize,
        ScheduleAnonymize,
        CancelAnonymize,
    }
}

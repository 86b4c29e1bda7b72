/*
 * Categories of admin actions recorded in the admin action log, one per administered area such as
 * badges, channels, users, newsletters or campaigns.
 */
namespace Eltaria.DataObject.AdminActionsLog
{
    public enum AdminActionLogCategorySdo
    {
        /// <summary>
        /// No member has an explicit value, so each is numbered by its position starting from none
        /// at 0; inserting or reordering members changes the number of every member that follows.
        /// </summary>
        none,
        badge,
        companysettings,
        socialaction,
        actiontypecustom,
        usergroup,
        socialaccountcompany,
        userPermission,
        userChannelPermission,
        postsoc,
        embedmediaprovider,
        userOrganization,
        channel,
        challenge,
        companycgu,
        badgeusergroups,
        newsletter,
        tree,
        invitation,
        userassistant,
        post,
        postschedule,
        sharetags,
        filterrule,
        permissionsCompany,
        smcProject,
        smcProposition,
        chatroom,
        companyprivacysettings,
        moderationconfig,
        quiethoursconfig,
        GdprDemand,
        user,
        category,
        profile,
        userprofile,
        channelContentAdmin,
        channelContentEditor,
        publicApi,
        sharecms,
        sharecmsconsent,
        campaign,
        campaignpost,
        channelUgcConfig,
        companyActionType,
        shareQueue, 
        customSso,
        externalSearch,
        bonusly,
        panopli
    }
}

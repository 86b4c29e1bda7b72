/*
 * Permission codes, numbered from 1, with each later member one higher.
 */
namespace Eltaria.DataObject.Permissions
{
    public enum PermissionsSdo
    {
        /// <summary>
        /// Numbering starts at 1, so panopli_givepoints_specialactions is 26 and
        /// default(PermissionsSdo), 0, matches no named permission.
        /// </summary>
        managecontent_submitcontent = 1,
        managecontent_createcontent,
        managecontent_moderate,
        managecontent_admin,
        dashboard_viewallstats,
        managechannel_moderate,
        managecontent_suggestcrossorgs,
        post_share,
        user_publishing,
        post_picking,
        channel_globalchanneladmin,
        newsletter_admin,
        reliable_user,
        manage_forest,
        social_media_publishing,
        user_delegate,
        post_toggle_comments,
        stats_crossorg,
        access_sbheroes,
        share_companypage_right,
        ai_content_generate,
        can_create_dashboards,
        ai_share_generatecomment,
        bonusly_givepoints_specialactions,
        translation_manage_dictionary,
        /// <summary>
        /// Adding a member after this one keeps existing codes; inserting one earlier renumbers
        /// every later code.
        /// </summary>
        panopli_givepoints_specialactions,
    }
}

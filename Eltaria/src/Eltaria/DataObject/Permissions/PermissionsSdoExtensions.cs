/*
 * Maps permission enum values to display text and to an admin-or-user category. GetLabel starts
 * from the enum name with underscores turned into spaces and replaces it with fixed text for the
 * values it lists. GetExportUsersFileName builds on that label. GetCategory only checks membership
 * in a private static array, so moving a permission between categories means editing that array
 * alone.
 */
using System.Linq;

namespace Eltaria.DataObject.Permissions
{
    public static class PermissionsSdoExtensions
    {
        /// <summary>
        /// Builds the file name from GetLabel, so post_share gives "Users Having Permission - Share
        /// on social network.xlsx", and a value with no label case gets its underscore-free enum
        /// name in the file name.
        /// </summary>
        public static string GetExportUsersFileName(this PermissionsSdo prm)
        {
            string label = prm.GetLabel();
            return $"Users Having Permission - {label}.xlsx";
        }

        public static string GetLabel(this PermissionsSdo prm)
        {
            // Fallback text: the enum name with each underscore replaced by a space, so a name
            // shaped like x_y becomes "x y". It is kept for any value the switch below does not
            // list.
            var label = prm.ToString().Replace("_", " ");
            // Each case overwrites the fallback. An enum value added without a case here keeps the
            // generated text.
            switch (prm)
            {
                case PermissionsSdo.managecontent_submitcontent: { label = "User Suggested Content"; break; }
                case PermissionsSdo.managecontent_createcontent: { label = "Draft content"; break; }
                case PermissionsSdo.managecontent_moderate: { label = "Manage Pending Content"; break; }
                case PermissionsSdo.managecontent_admin: { label = "Total Content Management"; break; }
                case PermissionsSdo.dashboard_viewallstats: { label = "View All Statistics"; break; }
                case PermissionsSdo.managechannel_moderate: { label = "Channel Moderator"; break; }
                case PermissionsSdo.managecontent_suggestcrossorgs: { label = "Suggest content to other organisations"; break; }
                case PermissionsSdo.post_share: { label = "Share on social network"; break; }
                case PermissionsSdo.user_publishing: { label = "Create content on social networks"; break; }
                case PermissionsSdo.post_picking: { label = "Copy post to other companies"; break; }
                case PermissionsSdo.channel_globalchanneladmin: { label = "Manage channels synchronized across instances"; break; }
                case PermissionsSdo.newsletter_admin: { label = "Manage newsletters"; break; }
                case PermissionsSdo.reliable_user: { label = "Content editor - can publish content without moderation"; break; }
                case PermissionsSdo.manage_forest: { label = "Manage Forest"; break; }
                case PermissionsSdo.social_media_publishing: { label = "Social Media Management"; break; }
                case PermissionsSdo.user_delegate: { label = "Delegation"; break; }
                case PermissionsSdo.post_toggle_comments: { label = "Comment deactivation"; break; }
                case PermissionsSdo.stats_crossorg: { label = "Statistics on multi platforms"; break; }
                case PermissionsSdo.access_sbheroes: { label = "Access to Sb Heroes"; break; }
                case PermissionsSdo.share_companypage_right: { label = "Share right to company page"; break; }
                case PermissionsSdo.ai_content_generate: { label = "Generate content through AI"; break; }
                case PermissionsSdo.can_create_dashboards: { label = "Create Custom Dashboards"; break; }
                case PermissionsSdo.ai_share_generatecomment: { label = "Generate share comment through AI"; break; }
                case PermissionsSdo.bonusly_givepoints_specialactions: { label = "Give Bonusly points on special actions"; break; }
                case PermissionsSdo.translation_manage_dictionary: { label = "Manage translation dictionary"; break; }
                case PermissionsSdo.panopli_givepoints_specialactions: { label = "Give Panopli points on special actions"; break; }
            }

            return label;
        }
        /// <summary>
        /// Returns Admin only for values in adminCategoryPermissions and User for all others. That
        /// includes labelled values missing from the array, such as managecontent_submitcontent,
        /// reliable_user and post_share.
        /// </summary>
        public static PermissionDisplayCategorySdo GetCategory(this PermissionsSdo permission)
        {
            if (adminCategoryPermissions.Contains(permission))
            {
                return PermissionDisplayCategorySdo.Admin;
            }

            return PermissionDisplayCategorySdo.User;
        }

        /// <summary>
        /// Members of the Admin category. Their order does not matter, because GetCategory only
        /// tests membership with a linear Contains.
        /// </summary>
        private static PermissionsSdo[] adminCategoryPermissions = { PermissionsSdo.managecontent_createcontent, PermissionsSdo.managecontent_moderate, PermissionsSdo.managecontent_admin, PermissionsSdo.dashboard_viewallstats,
            PermissionsSdo.managecontent_suggestcrossorgs, PermissionsSdo.post_picking, PermissionsSdo.channel_globalchanneladmin, PermissionsSdo.newsletter_admin, PermissionsSdo.manage_forest, PermissionsSdo.post_toggle_comments,
            PermissionsSdo.stats_crossorg, PermissionsSdo.access_sbheroes, PermissionsSdo.share_companypage_right, PermissionsSdo.can_create_dashboards, PermissionsSdo.bonusly_givepoints_specialactions,
            PermissionsSdo.translation_manage_dictionary, PermissionsSdo.panopli_givepoints_specialactions};
    }
}

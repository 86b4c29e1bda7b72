/*
 * Classifies social-action types and maps them to export names and a wall button position. Each
 * method is a fixed test on the enum value. A type not named in a method falls to its default:
 * false, its enum name, or order 10000.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialActions
{
    public static class SocialActionTypeSdoExtensions
    {
        public static bool CanBeCompetitionRelated(this SocialActionTypeSdo type)
        {
            return type == SocialActionTypeSdo.PollFinished || type == SocialActionTypeSdo.QuizzFinished;
        }

        public static bool IsCompanyPageShare(this SocialActionTypeSdo type)
        {
            return type == SocialActionTypeSdo.CompanyShare || type == SocialActionTypeSdo.CompanyPageUserPublishing;
        }

        /// <summary>
        /// Only three types are renamed for export. For example, Click exports as "ViewPostDetail",
        /// while any other value exports as its enum name.
        /// </summary>
        public static string GetExportName(this SocialActionTypeSdo sdo)
        {
            switch (sdo)
            {
                case SocialActionTypeSdo.Click: return "ViewPostDetail";
                case SocialActionTypeSdo.UscAccepted: return "UGCAccepted";
                case SocialActionTypeSdo.UgcSubmitted: return "UGCSubmitted";
                default: return sdo.ToString();
            }
        }

        public static int WallButtonOrder(this SocialActionTypeSdo sac)
        {
            var idx = new List<SocialActionTypeSdo>()
            {
                SocialActionTypeSdo.Like,
                SocialActionTypeSdo.Comment,
                SocialActionTypeSdo.Share
            }.FindIndex(s => s == sac);
            // Like, Comment and Share get 0, 1 and 2. Any other type gets 10000, so it sorts after
            // those three.
            if (idx == -1) return 10000;
            return idx;
        }

        public static bool IsMultiLevelAction(this SocialActionTypeSdo type)
        {
            return type == SocialActionTypeSdo.Comment || type == SocialActionTypeSdo.Like_A_Comment;
        }
    }
}

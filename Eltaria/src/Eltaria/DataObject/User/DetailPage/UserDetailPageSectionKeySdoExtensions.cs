/*
 * Extension methods that map a detail-page section key to per-section settings. They give a cache
 * flag, translation keys for the section title and its empty-state text, and the matching user
 * preference type. The two translation-key methods build their keys from the upper-cased enum
 * member name, so renaming a member changes the key they produce.
 */
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Mail;

using System;

namespace Eltaria.DataObject.User.DetailPage
{
    public static class UserDetailPageSectionKeySdoExtensions
    {
        /// <summary>
        /// Returns true only for the keys listed with true. AdditionalInformation, and any other
        /// key without an arm, throws NotImplementedException.
        /// </summary>
        public static bool IsCacheChangingWithAskingUser(this UserDetailPageSectionKeySdo key) => key switch
        {
            UserDetailPageSectionKeySdo.General => false,
            UserDetailPageSectionKeySdo.Badge => false,
            UserDetailPageSectionKeySdo.Ugc => true,
            UserDetailPageSectionKeySdo.Comment => true,
            UserDetailPageSectionKeySdo.SocialAccount => false,
            UserDetailPageSectionKeySdo.Bio => false,
            UserDetailPageSectionKeySdo.Trees => true,
            UserDetailPageSectionKeySdo.LastSharedPosts => true,
            UserDetailPageSectionKeySdo.ScheduledShares => true,
            UserDetailPageSectionKeySdo.MiniDashboard => true,
            UserDetailPageSectionKeySdo.MyMedias => true,
            UserDetailPageSectionKeySdo.MobileApp => false,
            UserDetailPageSectionKeySdo.Kudos => false,
            UserDetailPageSectionKeySdo.Bonusly => false,
            UserDetailPageSectionKeySdo.Panopli => false,
            _ => throw new NotImplementedException(),
        };

        /// <summary>
        /// General returns null, meaning it has no title key. Every other key builds one from its
        /// name; for example, Bio gives USERDETAILPAGE_TITLE_SECTION_BIO.
        /// </summary>
        public static string GetTitleTradKey(this UserDetailPageSectionKeySdo key)
        {
            return key switch
            {
                UserDetailPageSectionKeySdo.General => null,
                _ => $"USERDETAILPAGE_TITLE_SECTION_{key.ToString().ToUpperInvariant()}",
            };
        }

        /// <summary>
        /// Only the six listed keys get an empty-state key; for example, Trees gives
        /// USERDETAILPAGE_NOITEMS_TEXT_FOR_SECTION_TREES. Every other key returns null.
        /// </summary>
        public static string GetNoItemsTradKey(this UserDetailPageSectionKeySdo key)
        {
            return key switch
            {
                UserDetailPageSectionKeySdo.Badge
                    or UserDetailPageSectionKeySdo.Ugc
                    or UserDetailPageSectionKeySdo.Comment
                    or UserDetailPageSectionKeySdo.SocialAccount
                    or UserDetailPageSectionKeySdo.Trees
                    or UserDetailPageSectionKeySdo.LastSharedPosts
                    => $"USERDETAILPAGE_NOITEMS_TEXT_FOR_SECTION_{key.ToString().ToUpperInvariant()}",
                _ => null,
            };
        }

        /// <summary>
        /// Builds a name such as UserDetailPageSectionBio and passes it to ToEnumSafe with true.
        /// The result is nullable.
        /// </summary>
        public static UserPrefTypesSdo? ToUserPrefType(this UserDetailPageSectionKeySdo type)
        {
            var prefix = "UserDetailPageSection";
            return $"{prefix}{type}".ToEnumSafe<UserPrefTypesSdo>(true);
        }
    }
}

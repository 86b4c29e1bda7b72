/*
 * Classifies profile fields by membership in fixed sets: forced enabled, forced mandatory,
 * calculated, editable-only, visible-only, never visible, enabled or visible by default, part of
 * the user directory, and default on registration. It also maps each field to a detail-page
 * section. UserProfileFieldSettingsSdo's constructor combines several of these sets to seed a new
 * setting's flags, so editing a set changes the defaults of settings built afterwards. Each check
 * builds a fresh array on every call and tests it with LINQ Contains.
 */
using System.Linq;
using Eltaria.DataObject.User.DetailPage;

namespace Eltaria.DataObject.User.Profile
{
    public static class UserProfileFieldsSdoExtensions
    {
        /// <summary>
        /// Only Name and SegmentationGroups; the settings constructor makes these mandatory,
        /// subscription and editable fields.
        /// </summary>
        public static bool IsForcedMandatory(this UserProfileFieldsSdo field)
        {
            return new[] { UserProfileFieldsSdo.Name, UserProfileFieldsSdo.SegmentationGroups }.Contains(field);
        }
        /// <summary>
        /// Fields listed here stay non-editable by default even though every one of them is also in
        /// IsEnabledByDefault, because the constructor's default-enabled branch skips calculated
        /// fields.
        /// </summary>
        public static bool IsCalculated(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.Points,
                UserProfileFieldsSdo.Ranking,
                UserProfileFieldsSdo.Badge,
                UserProfileFieldsSdo.SocialNetworks,
                UserProfileFieldsSdo.Tree,
                UserProfileFieldsSdo.Praise
                }.Contains(field);
        }

        /// <summary>
        /// Five fields get their own section and six fall into General. Any other value maps to
        /// AdditionalInformation; for example, JobTitle and Mobile go there.
        /// </summary>
        public static UserDetailPageSectionKeySdo GetRelatedSection(this UserProfileFieldsSdo field)
        {
            switch (field)
            {
                case UserProfileFieldsSdo.Badge:
                    return UserDetailPageSectionKeySdo.Badge;
                case UserProfileFieldsSdo.SocialNetworks:
                    return UserDetailPageSectionKeySdo.SocialAccount;
                case UserProfileFieldsSdo.Tree:
                    return UserDetailPageSectionKeySdo.Trees;
                case UserProfileFieldsSdo.Praise:
                    return UserDetailPageSectionKeySdo.Kudos;
                case UserProfileFieldsSdo.Biography:
                    return UserDetailPageSectionKeySdo.Bio;

                case UserProfileFieldsSdo.MailAddress:
                case UserProfileFieldsSdo.Avatar:
                case UserProfileFieldsSdo.Name:
                case UserProfileFieldsSdo.Ranking:
                case UserProfileFieldsSdo.Points:
                case UserProfileFieldsSdo.Pronouns:
                    return UserDetailPageSectionKeySdo.General;
                default:
                    return UserDetailPageSectionKeySdo.AdditionalInformation;
            }
        }

        /// <summary>
        /// RecoveryMail is here but also in CantBeVisible, so the constructor enables it without
        /// making it visible.
        /// </summary>
        public static bool IsForcedEnabled(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.Avatar,
                UserProfileFieldsSdo.Name,
                UserProfileFieldsSdo.SegmentationGroups,
                UserProfileFieldsSdo.RecoveryMail }.Contains(field);
        }
        /// <summary>
        /// Avatar and Name; the constructor makes these visible because neither is in
        /// CantBeVisible.
        /// </summary>
        public static bool IsEditableOnly(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.Avatar,
                UserProfileFieldsSdo.Name }.Contains(field);
        }
        /// <summary>
        /// MailAddress and RegistrationDate, both of which are also enabled and visible by default.
        /// </summary>
        public static bool IsVisibleOnly(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.MailAddress,
                UserProfileFieldsSdo.RegistrationDate
                 }.Contains(field);
        }
        /// <summary>
        /// Only RecoveryMail. It blocks visibility through the editable-only route, but
        /// IsDefaultVisible alone can still make a field visible.
        /// </summary>
        public static bool CantBeVisible(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.RecoveryMail
                 }.Contains(field);
        }

        /// <summary>
        /// Membership here also makes a field editable in the constructor unless IsCalculated
        /// holds; for example, Biography ends enabled, visible and editable.
        /// </summary>
        public static bool IsEnabledByDefault(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.Avatar,
                UserProfileFieldsSdo.Biography,
                UserProfileFieldsSdo.JobTitle,
                UserProfileFieldsSdo.Mobile,
                UserProfileFieldsSdo.PostalAddress,
                UserProfileFieldsSdo.MailAddress,
                UserProfileFieldsSdo.RegistrationDate,
                UserProfileFieldsSdo.Ranking,
                UserProfileFieldsSdo.Points,
                UserProfileFieldsSdo.Tree,
                UserProfileFieldsSdo.SocialNetworks,
                UserProfileFieldsSdo.Badge,
                UserProfileFieldsSdo.Praise,
                UserProfileFieldsSdo.Languages }.Contains(field);
        }
        /// <summary>
        /// Compared with IsEnabledByDefault this leaves out Avatar, Mobile and PostalAddress. So
        /// Mobile and PostalAddress start enabled but hidden, while Avatar becomes visible through
        /// IsEditableOnly instead.
        /// </summary>
        public static bool IsDefaultVisible(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.Biography,
                UserProfileFieldsSdo.JobTitle,
                UserProfileFieldsSdo.MailAddress,
                UserProfileFieldsSdo.RegistrationDate,
                UserProfileFieldsSdo.Ranking,
                UserProfileFieldsSdo.Points,
                UserProfileFieldsSdo.Tree,
                UserProfileFieldsSdo.SocialNetworks,
                UserProfileFieldsSdo.Badge,
                UserProfileFieldsSdo.Praise,
                UserProfileFieldsSdo.Languages
                 }.Contains(field);
        }

        /// <summary>
        /// Includes fields that appear in no other set here, such as Country, WebsiteUrl, Birthday
        /// and HiringDate.
        /// </summary>
        public static bool IsUserDirectoryField(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.JobTitle,
                UserProfileFieldsSdo.MailAddress,
                UserProfileFieldsSdo.RegistrationDate,
                UserProfileFieldsSdo.Ranking,
                UserProfileFieldsSdo.Points,
                UserProfileFieldsSdo.Languages,
                UserProfileFieldsSdo.Country,
                UserProfileFieldsSdo.WebsiteUrl,
                UserProfileFieldsSdo.Mobile,
                UserProfileFieldsSdo.SegmentationGroups,
                UserProfileFieldsSdo.Tree,
                UserProfileFieldsSdo.Birthday,
                UserProfileFieldsSdo.HiringDate }.Contains(field);
        }

        /// <summary>
        /// Only RecoveryMail; the constructor makes such fields editable and subscription fields
        /// without making them mandatory.
        /// </summary>
        public static bool IsDefaultOnRegister(this UserProfileFieldsSdo field)
        {
            return new[] {
                UserProfileFieldsSdo.RecoveryMail
            }.Contains(field);
        }
    }
}

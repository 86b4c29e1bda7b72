/*
 * Gathers per-setting metadata for privacy settings: the value type, integer bounds and defaults,
 * boolean defaults, translation keys, and the boolean setting that switches each integer setting
 * on. GetSettingValueType sorts names into Bool or NullableInt, the two cases the JSON converter
 * builds. The int helpers and GetActivationBoolSetting give useful results for NullableInt names,
 * and GetBoolDefaultVal does so for Bool names. Calling the wrong family either falls through to a
 * generic result (1, null) or throws NotImplementedException.
 */
using System;
namespace Eltaria.DataObject.PrivacySettings
{
    public static class PrivacySettingNameSdoExtensions
    {
        /// <summary>
        /// Returns null for every setting, so this method sets no upper bound.
        /// </summary>
        public static int? GetIntMaxValue(this PrivacySettingNameSdo s)
        {
            return null;
        }
        /// <summary>
        /// Lower bound for integer settings. It is 30 for DaysBeforeUserAnonymize and for both
        /// removal delays, and 1 for everything else, including DaysBeforeEndDateAdminContent and
        /// any bool setting.
        /// </summary>
        public static int GetIntMinValue(this PrivacySettingNameSdo s)
        {
            switch (s)
            {
                case PrivacySettingNameSdo.DaysBeforeUserAnonymize:
                    return 30;
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalUGC:
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalAdmin:
                    return 1 * 30;
                case PrivacySettingNameSdo.DaysBeforeEndDateUserContent:
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Default for integer settings, or null when a name has none. DaysBeforeUserAnonymize
        /// gives 2 * 360 = 720, and the end-date and removal delays give 360.
        /// </summary>
        public static int? GetIntDefaultValue(this PrivacySettingNameSdo s)
        {
            switch (s)
            {
                case PrivacySettingNameSdo.DaysBeforeEndDateUserContent:
                case PrivacySettingNameSdo.DaysBeforeEndDateAdminContent:
                    return 1 * 360;
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalUGC:
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalAdmin:
                    return 1 * 360;
                case PrivacySettingNameSdo.DaysBeforeUserAnonymize:
                    return 2 * 360;
            }

            return null;
        }

        /// <summary>
        /// Translation key for a setting's label. Eleven names have fixed keys; any other name,
        /// such as CountryField or BioField, falls through to the generated key.
        /// </summary>
        public static string GetLabelTradKey(this PrivacySettingNameSdo s)
        {
            switch (s)
            {
                case PrivacySettingNameSdo.IsUserCommentRemovalEnabled:
                    return "ADMIN_PRIVACYSETTINGS_COMMENTREMOVAL";
                case PrivacySettingNameSdo.IsUserPostArchivingEnabled:
                    return "ADMIN_PRIVACYSETTINGS_POSTARCHIVING";
                case PrivacySettingNameSdo.IsPostArchiveEnabled:
                    return "ADMIN_PRIVACYSETTINGS_POST_ARCHIVE";
                case PrivacySettingNameSdo.DaysBeforeEndDateUserContent:
                    return "ADMIN_PRIVACYSETTINGS_DAYSBEFOREENDDATE_USERCONTENT";
                case PrivacySettingNameSdo.DaysBeforeEndDateAdminContent:
                    return "ADMIN_PRIVACYSETTINGS_DAYSBEFOREENDDATE_ADMINCONTENT";
                case PrivacySettingNameSdo.IsPostRemovalEnabled:
                    return "ADMIN_PRIVACYSETTINGS_POST_REMOVAL";
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalUGC:
                    return "ADMIN_PRIVACYSETTINGS_DAYSBEFOREPOSTREMOVAL_USERCONTENT";
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalAdmin:
                    return "ADMIN_PRIVACYSETTINGS_DAYSBEFOREPOSTREMOVAL_ADMINCONTENT";
                case PrivacySettingNameSdo.AddressField:
                    return "ADMIN_PRIVACYSETTINGS_PROFILE_ADDRESS";
                case PrivacySettingNameSdo.JobTitleField:
                    return "ADMIN_PRIVACYSETTINGS_PROFILE_JOBTITLE";
                case PrivacySettingNameSdo.MobileField:
                    return "ADMIN_PRIVACYSETTINGS_PROFILE_MOBILE";
            }

            // Generated key: the prefix plus the enum name in upper case using the invariant
            // culture, so BioField gives ADMIN_PRIVACYSETTINGS_BIOFIELD.
            return "ADMIN_PRIVACYSETTINGS_" + s.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Decides whether a setting holds a bool or a nullable int. These are the two value types
        /// that PrivacySettingValueConverter can create.
        /// </summary>
        public static PrivacySettingValueTypeSdo GetSettingValueType(this PrivacySettingNameSdo s)
        {
            switch (s)
            {
                case PrivacySettingNameSdo.IsUserCommentRemovalEnabled:
                case PrivacySettingNameSdo.IsUserPostArchivingEnabled:
                case PrivacySettingNameSdo.IsPostArchiveEnabled:
                case PrivacySettingNameSdo.IsPostRemovalEnabled:
                case PrivacySettingNameSdo.AddressField:
                case PrivacySettingNameSdo.MobileField:
                case PrivacySettingNameSdo.JobTitleField:
                case PrivacySettingNameSdo.CountryField:
                case PrivacySettingNameSdo.BioField:
                case PrivacySettingNameSdo.IsUserAnonymizeEnabled:
                    return PrivacySettingValueTypeSdo.Bool;

                case PrivacySettingNameSdo.DaysBeforeEndDateUserContent:
                case PrivacySettingNameSdo.DaysBeforeEndDateAdminContent:
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalUGC:
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalAdmin:
                case PrivacySettingNameSdo.DaysBeforeUserAnonymize:
                    return PrivacySettingValueTypeSdo.NullableInt;
            }

            // Any name not listed above throws here, including one newly added to the enum, so
            // each setting must be mapped in this switch.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Default for boolean settings. It covers the ten Bool names from GetSettingValueType:
        /// IsUserCommentRemovalEnabled and the Address, Mobile, JobTitle and Bio fields default to
        /// true, and the other five default to false.
        /// </summary>
        public static bool GetBoolDefaultVal(this PrivacySettingNameSdo s)
        {
            switch (s)
            {
                // DEFAULT TRUE
                case PrivacySettingNameSdo.IsUserCommentRemovalEnabled:
                case PrivacySettingNameSdo.AddressField:
                case PrivacySettingNameSdo.MobileField:
                case PrivacySettingNameSdo.JobTitleField:
                case PrivacySettingNameSdo.BioField:
                    return true;

                // DEFAULT FALSE
                case PrivacySettingNameSdo.IsUserPostArchivingEnabled:
                case PrivacySettingNameSdo.IsPostArchiveEnabled:
                case PrivacySettingNameSdo.IsPostRemovalEnabled:
                case PrivacySettingNameSdo.CountryField:
                case PrivacySettingNameSdo.IsUserAnonymizeEnabled:
                    return false;
            }

            // Integer settings and any unlisted name throw here instead of returning a default.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps an integer setting to the bool setting that switches it on. Both end-date delays
        /// map to IsPostArchiveEnabled, both removal delays map to IsPostRemovalEnabled,
        /// DaysBeforeUserAnonymize maps to IsUserAnonymizeEnabled, and other names give null.
        /// </summary>
        public static PrivacySettingNameSdo? GetActivationBoolSetting(this PrivacySettingNameSdo intSetting)
        {
            switch (intSetting)
            {
                case PrivacySettingNameSdo.DaysBeforeEndDateUserContent: return PrivacySettingNameSdo.IsPostArchiveEnabled;
                case PrivacySettingNameSdo.DaysBeforeEndDateAdminContent: return PrivacySettingNameSdo.IsPostArchiveEnabled;
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalUGC: return PrivacySettingNameSdo.IsPostRemovalEnabled;
                case PrivacySettingNameSdo.DaysBeforeArchivedPostRemovalAdmin: return PrivacySettingNameSdo.IsPostRemovalEnabled;
                case PrivacySettingNameSdo.DaysBeforeUserAnonymize: return PrivacySettingNameSdo.IsUserAnonymizeEnabled;
            }

            return null;
        }
    }
}

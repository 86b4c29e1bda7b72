/*
 * Maps a privacy-settings section to its translation key. Only UserActions and UserInformations
 * have a non-empty key.
 */
namespace Eltaria.DataObject.PrivacySettings
{
    public static class PrivacySettingSectionNameSdoExtensions
    {
        public static string GetLabelKey(this PrivacySettingSectionNameSdo s)
        {
            switch (s)
            {
                case PrivacySettingSectionNameSdo.UserActions: return "ADMIN_PRIVACYSETTINGS_USERACTIONS";
                case PrivacySettingSectionNameSdo.UserInformations: return "ADMIN_PRIVACYSETTINGS_SECTION_MANAGEPROFILE";

                // These three sections, and any section not listed, get an empty key.
                case PrivacySettingSectionNameSdo.ArchiveCycle:
                case PrivacySettingSectionNameSdo.RemovalCycle:
                case PrivacySettingSectionNameSdo.UserAnonymize:
                    return "";
            }

            return "";
        }
    }
}

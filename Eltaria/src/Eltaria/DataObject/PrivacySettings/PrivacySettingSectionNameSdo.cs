/*
 * Section names for privacy settings; each Description equals its member name, and values run from
 * UserActions 0 to UserAnonymize 4.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.PrivacySettings
{
    public enum PrivacySettingSectionNameSdo
    {
        [Description("UserActions")]
        UserActions,

        [Description("UserInformations")]
        UserInformations,

        [Description("ArchiveCycle")]
        ArchiveCycle,

        [Description("RemovalCycle")]
        RemovalCycle,

        [Description("UserAnonymize")]
        UserAnonymize
    }
}

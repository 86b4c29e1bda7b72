/*
 * Push activity kinds; referencing either Obsolete member produces a build warning.
 */
using System;

namespace Eltaria.DataObject.Push
{
    public enum PushActivityTypeSdo
    {
        [Obsolete]
        UserJoinSalon,

        [Obsolete]
        UserLeaveSalon,

        UserInGroup
    }
}

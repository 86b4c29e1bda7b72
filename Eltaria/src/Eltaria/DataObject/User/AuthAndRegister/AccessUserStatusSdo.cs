/*
 * Results of checking a user's access. Verified (2) is marked Obsolete, so code that uses it gets
 * a warning, but its number is still taken.
 */
using System;

namespace Eltaria.DataObject.User.AuthAndRegister
{
    public enum AccessUserStatusSdo
    {
        Unknown = 0,
        Valid = 1,
        [Obsolete]
        Verified = 2,
        NonVerified = 3,
        Desactivated = 4,
        DesactivatedOnAllCompanies = 5,
        DesactivatedReactivable = 6,
        CreatedNewAccount = 7,
        TooManyAttemps = 8
    }
}

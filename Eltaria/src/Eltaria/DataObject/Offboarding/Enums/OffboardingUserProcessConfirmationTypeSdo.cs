/*
 * Ways a user confirms offboarding; the obsolete member keeps value 1, so Activity stays 2.
 */
using System;
namespace Eltaria.DataObject.Offboarding.Enums
{
    public enum OffboardingUserProcessConfirmationTypeSdo
    {
        ConfirmationEmailLinkClick,
        [Obsolete] ConfirmationEmailOpening,
        Activity,
        LogIn
    }
}

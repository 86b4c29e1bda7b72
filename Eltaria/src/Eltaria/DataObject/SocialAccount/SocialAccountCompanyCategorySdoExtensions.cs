/*
 * Gives the default post-is-safe flag for a company category: INTERNAL yields true and EXTERNAL
 * yields false. Any other value, such as an undefined integer cast to the enum, throws
 * ArgumentOutOfRangeException.
 */
using System;

namespace Eltaria.DataObject.SocialAccount
{
    public static class SocialAccountCompanyCategorySdoExtensions
    {
        public static bool GetDefaultValueForPostIsSafe(this SocialAccountCompanyCategorySdo cat)
        {
            switch (cat)
            {
                case SocialAccountCompanyCategorySdo.INTERNAL:
                    return true;
                case SocialAccountCompanyCategorySdo.EXTERNAL:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException(nameof(cat), cat, null);
            }
        }
    }
}

/*
 * Compares two languages by ShortId alone: two nulls are equal, and a null against a non-null is
 * unequal.
 */
using Eltaria.DataObject.Language;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class LanguageSdoExtensions
    {
        public static bool EqualsShortId(this LanguageSdo l1, LanguageSdo l2)
        {
            if (l2 is null)
                return l1 is null;

            return l1 is not null && l1.ShortId.Equals(l2.ShortId);
        }
    }
}

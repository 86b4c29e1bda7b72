/*
 * Extension methods that read an OAuth scope string. Both split the string on commas and
 * semicolons, trim and upper-case each part, and drop empty parts. They throw "No scope" if no
 * part is left, and "Unknown scope" if any part is not a defined scope other than UNKNOWN.
 * ParseScope returns the parts joined by semicolons, and ParseScopes returns them as enum values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.User.OAuth
{
    public static class APIOAuthScopeSdo
    {
        /// <summary>
        /// Check values and return formated value
        /// </summary>
        public static string ParseScope(this string str)
        {
            // For example, " a, b;;" becomes the parts A and B. A null string throws at Replace.
            var authorizedValues = str.Replace(",", ";")
                                           .Split(';')
                                           .Select(s => s?.Trim().ToUpperInvariant() ?? string.Empty)
                                           .Where(s => !string.IsNullOrEmpty(s))
                                           .ToList();

            if (!authorizedValues.Any())
            {
                throw new Exception("No scope");
            }

            // Parts are upper-cased and TryParse here is case-sensitive, so only upper-case member
            // names can match. TryParse also accepts numeric strings, which is why IsDefined is
            // checked as well. UNKNOWN is refused even though it is defined.
            if (authorizedValues.Any(s => !Enum.TryParse(s, out APIOAuthScopeEnum val) || !Enum.IsDefined(typeof(APIOAuthScopeEnum), val) || val == APIOAuthScopeEnum.UNKNOWN))
            {
                throw new Exception("Unknown scope");
            }

            return string.Join(";", authorizedValues);
        }

        /// <summary>
        /// Return the list of scope in string
        /// </summary>
        public static List<APIOAuthScopeEnum> ParseScopes(this string str)
        {
            // Same splitting and checks as ParseScope.
            var authorizedValues = str.Replace(",", ";")
                                           .Split(';')
                                           .Select(s => s?.Trim().ToUpperInvariant() ?? string.Empty)
                                           .Where(s => !string.IsNullOrEmpty(s))
                                           .ToList();

            if (!authorizedValues.Any())
            {
                throw new Exception("No scope");
            }

            if (authorizedValues.Any(s => !Enum.TryParse(s, out APIOAuthScopeEnum val) || !Enum.IsDefined(typeof(APIOAuthScopeEnum), val) || val == APIOAuthScopeEnum.UNKNOWN))
            {
                throw new Exception("Unknown scope");
            }

            // Every part already passed the check above, so Enum.Parse does not throw here.
            return authorizedValues.Select(s => (APIOAuthScopeEnum)Enum.Parse(typeof(APIOAuthScopeEnum), s)).ToList();
        }
    }
}

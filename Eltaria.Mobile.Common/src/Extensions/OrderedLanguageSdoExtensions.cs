/*
 * Matches the available content languages against the user's content cultures, and joins the
 * labels of chosen languages for display.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Language;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class OrderedLanguageSdoExtensions
    {
        public static IEnumerable<OrderedLanguageSdo> GetUserContentLanguages(this IEnumerable<OrderedLanguageSdo> availableContentLanguages,
            IEnumerable<OrderedUserContentCultureSdo> userContentCultures)
        {
            // An inner join on culture name drops languages with no user culture and user cultures
            // with no available language. The results follow the order of
            // availableContentLanguages. Order is copied from the user's entry but is not used for
            // sorting.
            return availableContentLanguages.Safe().Join(userContentCultures.Safe().Select(ul => new
            {
                ul.Culture,
                ul.Order
            }), al => al.Language.CultureName, ul => ul.Culture, (al, ul) => new
            {
                ul.Culture,
                ul.Order,
                al.Language.Label
            }).Select(a => new OrderedLanguageSdo
            {
                Language = new LanguageSdo() { CultureName = a.Culture, Label = a.Label },
                Order = a.Order
            }).ToList();
        }

        public static string GetSelectedUserContentLanguagesLabel(this IEnumerable<OrderedLanguageSdo> selectedLanguages)
        {
            // Labels are joined with ", " in enumeration order, and an empty sequence gives an
            // empty string.
            return string.Join(", ", selectedLanguages.Select(l => l.Language.Label));
        }
    }
}

/*
 * Country picker configuration: a sequence of countries, each with a code, a display name and a
 * selected flag.
 */
using System.Collections;
using System.Collections.Generic;

namespace Eltaria.DataObject.Country
{
    public class CountryComponentConfigSdo
    {
        public IEnumerable<CountryItemSdo> CountryAvailable { get; set; }
    }

    public class CountryItemSdo
    {
        public string Code { get; set; }
        public string DisplayName { get; set; }
        public bool Selected { get; set; }
    }
}

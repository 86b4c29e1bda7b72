/*
 * Groups badge translations in two string-keyed dictionaries: criterion text sets and plain badge
 * strings.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge.Trads
{
    public class BadgeTradSdo
    {
        public IDictionary<string, BadgeCriteriaContentTradSdo> CriteriaTrad { get; set; }
        public IDictionary<string, string> BadgeTrad { get; set; }
    }
}

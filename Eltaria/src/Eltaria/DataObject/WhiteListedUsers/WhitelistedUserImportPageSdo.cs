/*
 * One page of whitelist imports and the total number of imports.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WhitelistedUsers
{
    public class WhitelistedUserImportPageSdo
    {
        public List<WhitelistedUserImportSdo> ImportList { get; set; }
        public int TotalImports { get; set; }
    }
}

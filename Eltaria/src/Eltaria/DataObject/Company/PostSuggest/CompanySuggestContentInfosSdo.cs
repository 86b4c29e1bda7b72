/*
 * Wraps a list of company suggestion entries; the list stays null until a caller sets it.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Company.PostSuggest
{
    public class CompanySuggestContentInfosSdo
    {
        public List<CompanySuggestContentSdo> CompaniesInfos { get; set; }
    }    
}

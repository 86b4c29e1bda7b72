/*
 * Pairs one company's details with the channels offered for it; both properties stay null until
 * set.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Company.PostSuggest
{
    public class CompanySuggestContentSdo
    {
        public CompanySdo CompanyInfos { get; set; }
        public IEnumerable<CompanySuggestContentChannelSdo> Channels { get; set; }
    }
}

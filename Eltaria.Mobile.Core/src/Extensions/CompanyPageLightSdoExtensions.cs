/*
 * Wraps company page summaries in CompanyPageViewModel instances, always tagged with the
 * CompanyPage entry type, either one at a time or as an eagerly built list.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.CompanyPage;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CompanyPageLightSdoExtensions
    {
        public static IEnumerable<CompanyPageViewModel> ToViewModels(
            this IEnumerable<CompanyPageLightSdo> companyPages)
        {
            return companyPages.Select(ToViewModel)
                               .ToList();
        }

        public static CompanyPageViewModel ToViewModel(this CompanyPageLightSdo companyPage)
        {
            return new CompanyPageViewModel(CompanyPageEntryType.CompanyPage, companyPage);
        }
    }
}

/*
 * Maps country data objects to CountryViewModel instances, one per country; the list overload
 * builds all of them eagerly through the single-item overload.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CountrySdoExtensions
    {
        public static IEnumerable<CountryViewModel> ToViewModels(this IEnumerable<CountrySdo> countries)
        {
            return countries.Select(c => c.ToViewModel()).ToList();
        }

        public static CountryViewModel ToViewModel(this CountrySdo country)
        {
            return new CountryViewModel(country);
        }
    }
}

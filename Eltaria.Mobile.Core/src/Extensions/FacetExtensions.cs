/*
 * Turns search facet data into view models and gives each facet, picked by its key, a localized
 * title and a sort rank. External facets are filtered before mapping, while the facet dictionary
 * is mapped entry by entry with its shared parent and selected-filter map.
 */
using Eltaria.DataObject.ExternalSearch;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Search.Models.Search;

namespace Eltaria.Mobile.Core.Extensions
{
    using Search = Eltaria.Mobile.EmbeddedResources.Search;

    public static class FacetExtensions
    {
        public static List<ExternalFacetViewModel> ToExternalFacetViewModels(this List<ExternalSearchFacetInfos> facets, SearchViewModel parent)
        {
            // Keeps a facet that has results or reports an error, so a failed source still shows
            // up. For example, a facet with Count 0 and HasError false is dropped.
            return facets.ToList().Where(f => f.Count > 0 || f.HasError).Select(f => new ExternalFacetViewModel(f, parent)).ToList();
        }

        public static string GetDisplayName(this KeyValuePair<string, IList<FacetResult>> facet)
        {
            // Keys without a case, including differently cased ones since matching is exact, get
            // an empty title rather than an exception.
            return facet.Key switch
            {
                "categories" => Search.FacetCategories,
                "channels" => Search.FacetChannels,
                "socialNetwork" => Search.FacetSocialNetworks,
                "type" => Search.FacetContentType,
                "targetNetwork" => Search.FacetTargetNetwork,
                "state" => Search.FacetContentState,
                "displayType" => Search.FacetDisplayType,
                _ => string.Empty
            };
        }

        public static List<FacetViewModel> ToFacetViewModels(this IDictionary<string, IList<FacetResult>> facets, FacetsViewModel parent, IDictionary<string, FacetResult> selectedFilters)
        {
            // Each dictionary entry, its key together with its results, becomes one facet view
            // model that shares the same parent and selected-filter map.
            return facets.ToList().Select(f => new FacetViewModel(parent, f, selectedFilters)).ToList();
        }

        public static List<FilterViewModel> ToFilterViewModels(this IList<FacetResult> filters, string facetName, IDictionary<string, FacetResult> selectedFilters)
        {
            return filters.Select(f => f.ToFilterViewModel(facetName, selectedFilters)).ToList();
        }

        public static int GetOrder(this KeyValuePair<string, IList<FacetResult>> facet)
        {
            // Ranks by key: targetNetwork 1, displayType 2, state 3, type 4, channels 5,
            // categories 6. Any other key, socialNetwork among them, gets 0.
            return facet.Key switch
            {
                "categories" => 6,
                "channels" => 5,
                "type" => 4,
                "targetNetwork" => 1,
                "state" => 3,
                "displayType" => 2,
                _ => 0
            };
        }
    }
}

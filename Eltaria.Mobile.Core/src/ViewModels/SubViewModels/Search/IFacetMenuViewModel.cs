using Eltaria.Search.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Search
{
    /// <summary>
    /// Contract for a search facet menu. LoadSearchFacets takes facet results keyed by string and
    /// runs asynchronously.
    /// </summary>
    public interface IFacetMenuViewModel
    {
        /// <summary>
        /// Gets/Sets Whether the Facets Menu is visible or not
        /// </summary>
        public bool FacetsMenuVisibility { get; set; }

        /// <summary>
        /// Loads the Search Facets
        /// </summary>
        /// <param name="facets">Search Facets</param>
        /// <returns>Task</returns>
        Task LoadSearchFacets(IDictionary<string, global::Eltaria.Search.Models.Search.FacetResult> facets);
    }
}

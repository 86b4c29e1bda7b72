/*
 * Holds every facet of one search result and the user's selected filters, which map each facet
 * name to at most one chosen result. Facets are built once in the constructor, ordered by their
 * Order values. Filter taps arrive through AddFilter, which updates the selections and asks the
 * parent to reload the facets. The parent also controls whether the facets menu is visible.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Search.Models.Search;
using System.Collections.ObjectModel;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Search
{
    public class FacetsViewModel : MvxViewModel
    {
        private IFacetMenuViewModel _parent;
        public IFacetMenuViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        private ObservableCollection<FacetViewModel> _facets;
        public ObservableCollection<FacetViewModel> Facets
        {
            get => _facets;
            set => SetProperty(ref _facets, value);
        }

        public IMvxCommand CloseFacetsMenuCommand => new MvxCommand(DoCloseFacetsMenu);

        /// <summary>
        /// This is the same dictionary object the constructor received, so AddFilter changes the
        /// caller's dictionary in place.
        /// </summary>
        public IDictionary<string, FacetResult> SelectedFilters { get; }

        public FacetsViewModel(IFacetMenuViewModel parent, IDictionary<string, IList<FacetResult>> searchResultFacets, IDictionary<string, FacetResult> selectedFilters)
        {
            SelectedFilters = selectedFilters;
            // A null facet map, or a null result from the conversion, gives an empty facet list.
            var orderedFacets = searchResultFacets?.ToFacetViewModels(this, selectedFilters)?.OrderBy(vm => vm.Order);

            if (orderedFacets != null)
                Facets = new ObservableCollection<FacetViewModel>(orderedFacets);
            else
                Facets = new ObservableCollection<FacetViewModel>();

            Parent = parent;
        }

        /// <summary>
        /// Tapping works as a toggle for each facet. Tapping the filter that is already selected
        /// removes it, tapping a different filter in the same facet replaces it, and tapping in a
        /// facet with no selection adds it. The parent then reloads the facets with the updated
        /// selections.
        /// </summary>
        public async Task AddFilter(string facetName, FacetResult filter)
        {
            if (SelectedFilters.TryGetValue(facetName, out var selectedFilter))
            {
                SelectedFilters.Remove(facetName);

                // Remove-then-add is used here because Add would throw on a key that is still
                // present.
                if (!selectedFilter.Filter.Equals(filter.Filter))
                    SelectedFilters.Add(facetName, filter);
            }
            else
            {
                SelectedFilters.Add(facetName, filter);
            }

            await Parent.LoadSearchFacets(SelectedFilters);
        }

        private void DoCloseFacetsMenu() => Parent.FacetsMenuVisibility = false;
    }
}

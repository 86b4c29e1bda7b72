/*
 * Shows one search facet as a titled, ordered list of filters, and passes a tapped filter up to
 * the owning facets view model. The main constructor builds each filter from the facet's results,
 * using the current selections to mark which filter is already chosen. The facet also has a
 * display order of its own.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Search.Models.Search;
using System.Collections.ObjectModel;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Search
{
    public class FacetViewModel : MvxViewModel
    {
        private FacetsViewModel _parent;
        public FacetsViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        private string _displayName;
        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private ObservableCollection<FilterViewModel> _filters;
        public ObservableCollection<FilterViewModel> Filters
        {
            get => _filters;
            set => SetProperty(ref _filters, value);
        }

        private int _order;
        public int Order
        {
            get => _order;
            set => SetProperty(ref _order, value);
        }

        private bool _isExternalFacet;
        public bool IsExternalFacet
        {
            get => _isExternalFacet;
            set => SetProperty(ref _isExternalFacet, value);
        }

        public IMvxAsyncCommand<FilterViewModel> FilterClickedCommand =>
                          new MvxAsyncCommand<FilterViewModel>(FilterClicked);

        /// <summary>
        /// The facet key becomes Name, and FilterClicked uses that key to identify this facet in
        /// the selected filters. The filters are sorted by their Order values in ascending order.
        /// </summary>
        public FacetViewModel(FacetsViewModel parent, KeyValuePair<string, IList<FacetResult>> facet, IDictionary<string, FacetResult> selectedFilters)
        {
            DisplayName = facet.GetDisplayName();
            Order = facet.GetOrder();
            Name = facet.Key;
            Filters = new ObservableCollection<FilterViewModel>(facet.Value.ToFilterViewModels(facet.Key, selectedFilters).OrderBy(f => f.Order));
            Parent = parent;
        }

        /// <summary>
        /// This constructor leaves Parent null, so Parent must be set before FilterClicked can run.
        /// </summary>
        public FacetViewModel() { }

        /// <summary>
        /// The menu is hidden through the grandparent before the filter is applied, and the
        /// returned task completes when the search facets have been reloaded.
        /// </summary>
        private Task FilterClicked(FilterViewModel filter)
        {
            Parent.Parent.FacetsMenuVisibility = false;
            return Parent.AddFilter(Name, filter.FacetResult);
        }
    }
}

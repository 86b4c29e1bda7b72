/*
 * Describes one selectable search filter: its label with the result count, its sort order, and
 * whether it matches the facet's current selection. For the "channels" facet, the filter value is
 * read as a channel id. The channel is then fetched to fill in its type, color and first letter.
 * This fetch runs inside the constructor and blocks it until the lookup returns.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Search.Models.Search;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Search
{
    public class FilterViewModel : MvxNotifyPropertyChanged 
    {
        private FacetResult _facetResult;
        public FacetResult FacetResult
        {
            get => _facetResult;
            set => SetProperty(ref _facetResult, value);
        }

        private string _displayName;
        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private string _facetName;
        public string FacetName
        {
            get => _facetName;
            set => SetProperty(ref _facetName, value);
        }

        private object _filter;
        public object Filter
        {
            get => _filter;
            set => SetProperty(ref _filter, value);
        }

        private int _order;
        public int Order
        {
            get => _order;
            set => SetProperty(ref _order, value);
        }

        private ChannelTypeSdo? _channelType;
        public ChannelTypeSdo? ChannelType
        {
            get => _channelType;
            set => SetProperty(ref _channelType, value);
        }

        private string _color;
        public string Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        private string _firstLetter;
        public string FirstLetter
        {
            get => _firstLetter;
            set => SetProperty(ref _firstLetter, value);
        }

        private bool _isExternalFilter;
        public bool IsExternalFilter
        {
            get => _isExternalFilter;
            set => SetProperty(ref _isExternalFilter, value);
        }

        /// <summary>
        /// The label adds the count in parentheses, so a display name of "News" with a count of 12
        /// becomes "News (12)".
        /// </summary>
        public FilterViewModel(FacetResult filter, string facetName, IDictionary<string, FacetResult> selectedFilters)
        { 
            DisplayName = $"{filter.GetDisplayName(facetName)} ({filter.Count})";

            FacetResult = filter;
            Filter = filter.Filter;
            FacetName = facetName;
            Order = filter.GetOrder(facetName);

            // A selected filter whose value differs from this one leaves IsSelected at its default
            // of false, the same result as having no selection for this facet.
            if (selectedFilters != null && selectedFilters.TryGetValue(facetName, out var facet))
            {
                if (facet.Filter.Equals(filter.Filter))
                    IsSelected = true;
            }
            else
                IsSelected = false;

            // Only the "channels" facet carries channel details. For every other facet, and
            // whenever the id does not parse or the channel is not found, ChannelType is null.
            if (FacetName == "channels")
            {
                if (Guid.TryParse(Filter.ToString(), out var channelId))
                {
                    // The asynchronous lookup runs on the thread pool and the constructor waits on
                    // its Result, so the constructor does not return until the channel is loaded.
                    var channel = Task.Run(() => ChannelsService.Instance.GetById(channelId))
                                      .Result;

                    if (channel != null)
                    {
                        ChannelType = channel.Type;

                        // A channel with no background color gets an empty string instead of null.
                        Color = channel.ThumbnailBackgroundColor ?? string.Empty;

                        // Only colored channels provide a first letter. For other channels
                        // FirstLetter stays null.
                        if (channel is ColoredChannelSdo cChannel)
                            FirstLetter = cChannel.FirstLetter.ToString();
                    }
                    else
                        ChannelType = null;
                }
                else
                    ChannelType = null;
            }
            else
            {
                ChannelType = null;
            }
        }

    }
}

/*
 * Screen view model that lists channels so the user can pick one. Initialize reads the current
 * company, asks whether the user belongs to several companies, then loads a first set of channels.
 * If the server reports more than it returned, a show-more item is appended. Tapping that item
 * fetches the list again and replaces the visible items, while tapping a real channel closes the
 * screen with that channel as its result. Search and edit commands navigate onward, and destroying
 * the view cancels a result that is still pending.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using MvvmCross.Commands;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Search;

namespace Eltaria.Mobile.Core.ViewModels.Channels;

public class ChannelsViewModel : BaseViewModel<ChannelsViewModel.Navigation, ChannelSdo>
{
    private SocObservableCollection<BaseChannelItemViewModel> _visibleChannels;
    public SocObservableCollection<BaseChannelItemViewModel> VisibleChannels
    {
        get => _visibleChannels;
        set => SetProperty(ref _visibleChannels, value);
    }
    
    private bool _isChannelsLoaded;
    public bool IsChannelsLoaded
    {
        get => _isChannelsLoaded;
        set => SetProperty(ref _isChannelsLoaded, value);
    }
    
    private bool _isAnyChannel;
    public bool IsAnyChannel 
    {
        get => _isAnyChannel;
        set => SetProperty(ref _isAnyChannel, value);
    }
    
    private bool _areAllChannelsVisible;
    public bool AreAllChannelsVisible
    {
        get => _areAllChannelsVisible;
        set => SetProperty(ref _areAllChannelsVisible, value);
    }
    
    private Company? _currentCompany;
    public Company? CurrentCompany
    {
        get => _currentCompany;
        set => SetProperty(ref _currentCompany, value);
    }
    
    private bool _isUserMultiCompanies;
    public bool IsUserMultiCompanies
    {
        get => _isUserMultiCompanies;
        set => SetProperty(ref _isUserMultiCompanies, value);
    }

    /// <summary>
    /// Holds the parameter from PrepareImpl; GetChannelName returns its channel name.
    /// </summary>
    private Navigation _nav;

    protected override void PrepareImpl(Navigation parameter)
    {
        _nav = parameter;
    }

    public override void ViewAppeared()
    {
        this.IsBottomNavigationVisible(false);
    }

    public override Task Initialize()
    {
        return InitializeLogic();
    }
    
    public override void ViewDestroy(bool viewFinishing = true)
    {
        DoViewDestroy(viewFinishing);
        base.ViewDestroy(viewFinishing);
    }
    
    private async Task InitializeLogic()
    {
        // Keeps any earlier CurrentCompany when the app has none.
        if (EltariaApp.Instance.CurrentCompany != null)
        {
            CurrentCompany = EltariaApp.Instance.CurrentCompany;
        }

        // Runs outside the try, so a failure here propagates from Initialize instead of reaching
        // ManageViewModelException.
        IsUserMultiCompanies = await CompanyService.Instance.IsUserMultiCompanies();
        
        try
        {
            await LoadChannels();
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }
    
    /// <summary>
    /// Filled only by the show-more path, with the channel list from the second fetch.
    /// </summary>
    private IEnumerable<BaseChannelItemViewModel> _allChannels;

    private async Task LoadChannels()
    {
        var response = await ChannelsService.Instance.GetAll(true, false);
        // Strips carriage returns, line feeds and tabs from each name and trims trailing spaces,
        // so "News\r\n " becomes "News". The Select is deferred and mutates the channel objects in
        // place.
        var channels = response.Channels
            .Select(c =>
            {
                c.Name = c.Name
                    .Replace("\r", "")
                    .Replace("\n", "")
                    .Replace("\t", "")
                    .TrimEnd(' ');
                return c;
            });
        
        VisibleChannels = new SocObservableCollection<BaseChannelItemViewModel>(channels.Safe().ToChannelItemViewModels());
        
        // Counts the channels the server did not send: a TotalCount of 25 with 10 returned gives
        // 15, and a show-more item carrying 15 is appended after the channels.
        var remainingNumber = response.TotalCount - channels.Count();
        if (remainingNumber > 0)
        {
            VisibleChannels.Add(new ShowMoreButtonChannelItemViewModel(remainingNumber));
        }
        
        // True when at least one item is present, and that includes a lone show-more item.
        IsAnyChannel = VisibleChannels?.Count > 0;
        IsChannelsLoaded = true;
    }
    
    private void DoViewDestroy(bool viewFinishing)
    {
        // The result task is cancelled only when the view is finishing and the task is still
        // pending. This ends the wait of anyone awaiting the result when the screen closes without
        // a channel.
        if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted &&
            !CloseCompletionSource.Task.IsFaulted)
        {
            CloseCompletionSource?.TrySetCanceled();
        }
    }

    public IMvxAsyncCommand<BaseChannelItemViewModel> ItemClickedCommand => new MvxAsyncCommand<BaseChannelItemViewModel>(DoItemClicked);

    private async Task DoItemClicked(BaseChannelItemViewModel item)
    {
        try
        {
            // The show-more item removes itself, fetches the list again with true as the second
            // argument and replaces all visible items with that list.
            if (item is ShowMoreButtonChannelItemViewModel)
            {
                if (VisibleChannels != null && VisibleChannels.Contains(item))
                {
                    VisibleChannels.Remove(item);
                }
                
                _allChannels = (await ChannelsService.Instance.GetAll(true, true)).Channels.ToChannelItemViewModels();

                VisibleChannels.Clear();
                VisibleChannels.AddRange(_allChannels);
                // Raised explicitly after Clear and AddRange on the same collection instance.
                await RaisePropertyChanged(() => VisibleChannels);

                return;
            }

            // Items without a channel are ignored.
            if (item.Channel == null)
            {
                return;
            }

            // Closes the screen with the tapped channel as its ChannelSdo result.
            await NavigationService.Instance.Close(this, item.Channel);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }
    
    public IMvxAsyncCommand<string?> SearchCommand => new MvxAsyncCommand<string?>(DoSearch);

    private Task DoSearch(string? searchTerm)
    {
        return NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(
            new SearchViewModel.Navigation
            {
                SearchTerm = searchTerm
            });
    }

    public IMvxAsyncCommand<bool> EditMyEltariaCommand => new MvxAsyncCommand<bool>(DoEditMyEltariaCommand);

    /// <summary>
    /// fromWall is passed through as NavigateFromMyEltaria.
    /// </summary>
    private Task DoEditMyEltariaCommand(bool fromWall)
    {
        return NavigationService.Instance.Navigate<EditMyEltariaViewModel, EditMyEltariaViewModel.Navigation>(
            new EditMyEltariaViewModel.Navigation
            {
                NavigateFromMyEltaria = fromWall
            });
    }

    public string? GetChannelName()
    {
        return _nav.CurrentChannelName;
    }
    
    public class Navigation
    {
        public string? CurrentChannelName { get; set; }

        public Navigation(string? currentChannelName)
        {
            CurrentChannelName = currentChannelName;
        }
    }
}

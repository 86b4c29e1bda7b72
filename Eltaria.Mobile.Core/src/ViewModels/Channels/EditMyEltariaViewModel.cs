/*
 * Lets the user choose which company channels appear in My Eltaria. PrepareImpl stores the
 * navigation parameter, and Initialize then loads channels into CompanyChannelsVisibleCollection,
 * adding a show-more item when the server reports more channels than it returned. Tapping an item
 * either expands the list, refuses a channel forced by the company, or toggles its selection. When
 * the screen was opened from My Eltaria, each toggle saves at once; otherwise SaveCommand saves
 * and returns to the root screen. The shared IsLoading flag keeps LoadChannels from running while
 * another load, expansion or save is under way.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;

using PhoneNumbers;

using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Authentication.Models;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Base.Models;
using Eltaria.Mobile.Core.ViewModels.Settings;
using Eltaria.Mobile.Core.ViewModels.Settings.Community;
using Eltaria.Mobile.Core.ViewModels.Settings.Community.Models;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.EmbeddedResources.EmbeddedResources;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.WhatsUp;

namespace Eltaria.Mobile.Core.ViewModels.Channels
{
    public class EditMyEltariaViewModel : BaseViewModel<EditMyEltariaViewModel.Navigation>
    {
        [IoC.Inject]
        public EditMyEltariaViewModel()
        {
        }

        /// <summary>
        /// Parameter received through PrepareImpl. NavigateFromMyEltaria switches the screen to
        /// saving on every toggle with a toast, and leaves the registration flag alone when the
        /// view disappears.
        /// </summary>
        public class Navigation
        {
            public bool NavigateFromMyEltaria { get; set; }
        }

        #region Props

        string _description;
        bool _navigateFromMyEltaria;
        SocObservableCollection<BaseChannelItemViewModel> _companyChannelsVisibleCollection;
        bool _isChannelsLoaded;
        bool _isSaving;
        bool _noChannelSelected;
        string _selectionsToastMessage;
        IEnumerable<BaseChannelItemViewModel> _hiddenChannels;
        /// <summary>
        /// Null until PrepareImpl runs; every read of it is null-checked.
        /// </summary>
        Navigation _navigation;
        /// <summary>
        /// Full channel list from the show-more fetch, which replaces the collection's contents.
        /// </summary>
        IEnumerable<BaseChannelItemViewModel> _allChannels;

        #endregion //-----------------------------------------------

        #region Overrides
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewDisappearing()
        {
            DoViewDisappearing();
            base.ViewDisappearing();
        }
        #endregion

        #region IMvx
        /// <summary>
        /// Runs the same save as SaveCommand. Each of these getters builds a new command instance
        /// every time it is read.
        /// </summary>
        public IMvxAsyncCommand NavigateToMyEltariaCommand => new MvxAsyncCommand(DoSaveCommand);

        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(DoSaveCommand);

        public IMvxAsyncCommand<BaseChannelItemViewModel> UpdateChannelCommand => new MvxAsyncCommand<BaseChannelItemViewModel>(DoUpdateChannelCommand);

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public bool NavigateFromMyEltaria
        {
            get => _navigateFromMyEltaria;
            set => SetProperty(ref _navigateFromMyEltaria, value);
        }

        public SocObservableCollection<BaseChannelItemViewModel> CompanyChannelsVisibleCollection
        {
            get => _companyChannelsVisibleCollection;
            set => SetProperty(ref _companyChannelsVisibleCollection, value);
        }

        public bool IsChannelsLoaded
        {
            get => _isChannelsLoaded;
            set => SetProperty(ref _isChannelsLoaded, value);
        }

        public bool IsSaving
        {
            get => _isSaving;
            set => SetProperty(ref _isSaving, value);
        }

        public bool NoChannelSelected
        {
            get => _noChannelSelected;
            set => SetProperty(ref _noChannelSelected, value);
        }

        public string SelectionToastMessage
        {
            get => _selectionsToastMessage;
            set => SetProperty(ref _selectionsToastMessage, value);
        }
        #endregion //---------------------------------
        #region Protected Methods

        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
        }
 
        #endregion //---------------------------------

        #region Private Methods
        async Task InitializeLogic()
        {
            // Falls back to false when no parameter was prepared.
            NavigateFromMyEltaria = _navigation?.NavigateFromMyEltaria ?? false;
            await LoadChannels();
        }

        void DoViewDisappearing()
        {
            // When opened from My Eltaria the registration flag is left untouched. Otherwise
            // leaving the screen clears it.
            if (_navigation != null && _navigation.NavigateFromMyEltaria)
            {
                return;
            }
            WhatsUpService.Instance.IsRegisterInProgress = false;
        }

        async Task LoadChannels()
        {
            // Returns without loading while IsLoading is set, which also covers a refresh
            // requested during an expansion or a save.
            if (IsLoading)
            {
                return;
            }

            IsLoading = true;

            try
            {
                var response = await ChannelsService.Instance.GetAll(false, false);

                var channels = response.Channels;

                if (channels != null)
                {
                    // Channels the company forces into My News but that the response has not
                    // marked as in My Eltaria; the loop below marks them before they are turned
                    // into items.
                    var forcedChannels = channels.Where(c => c.IsForcedInMyNews && !c.IsInMyEltaria);

                    if (forcedChannels != null && forcedChannels.Any())
                    {
                        // Logging channel id/name list
                        var channelIdsByName = new Dictionary<string, string>();

                        foreach (var forcedChannel in forcedChannels)
                        {
                            // If it's forced in myNews but it wasn't added to my eltaria for some reason, fix it.
                            forcedChannel.IsInMyEltaria = true;

                            // Keyed by name, so if two forced channels share a name only the last
                            // one's id is logged.
                            channelIdsByName[forcedChannel.Name] = forcedChannel.Id.ToString();
                        }

                        if (channelIdsByName.Keys != null)
                        {
                            AppLogger.Instance.TrackEvent("ForcedChannelAmbiguous", channelIdsByName);
                        }
                    }

                    CompanyChannelsVisibleCollection = new SocObservableCollection<BaseChannelItemViewModel>(channels.Safe().ToList().ToChannelItemViewModels()); 

                    // If every item is forced, the all-mandatory text is shown. An empty list also
                    // takes this branch, because 0 equals 0.
                    if (CompanyChannelsVisibleCollection.Where(c => c.IsForced).Safe().Count() == CompanyChannelsVisibleCollection.Safe().Count())
                    {
                        Description = EmbeddedResources.Channels.TxtChannelsAllMandatory;
                    }
                    else
                    {
                        Description = EmbeddedResources.Channels.TxtEditChannelsLabel;
                    }

                    // Add the more button
                    var channelsTotal = response.TotalCount;
                    var channelsDisplayed = channels.Count();

                    // For example, a TotalCount of 25 with 20 channels returned gives 5, and a
                    // "+5" item is appended at the end. A result of zero or less adds nothing.
                    var hiddenChannels = channelsTotal - channelsDisplayed;

                    if (hiddenChannels > 0)
                    {
                        CompanyChannelsVisibleCollection.Add(new ShowMoreButtonChannelItemViewModel(hiddenChannels));
                    }
                }

                // Set even when the response contained no channel list.
                IsChannelsLoaded = true;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {

                IsLoading = false;
            }

        }

        async Task DoUpdateChannelCommand(BaseChannelItemViewModel channel)
        {
            // A null item, or one without Channel data, is passed to HandleShowMoreItem. That
            // method acts only on the show-more type and returns false for anything else.
            if (channel?.Channel == null)
            {
                await HandleShowMoreItem(channel);
                return;
            }
            
            // Forced channels cannot be toggled; the user gets an info toast and the selection is
            // left as it was.
            if (channel.Channel.IsForcedInMyNews)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.Channels.TxtChannelManagedByCompanyToast);
                return;
            }

            await HandleChannelItem(channel);
        }
        
        async Task<bool> HandleChannelItem(BaseChannelItemViewModel channel)
        {
            var handled = false;

            // Only pictured and colored items toggle; any other item type returns false with
            // nothing changed.
            if (channel is PicturedChannelItemViewModel || channel is ColoredChannelItemViewModel)
            {
                handled = true;

                // Matches by channel id, so the flip lands on the entry in the collection even
                // when the tapped instance is a different object.
                var model = CompanyChannelsVisibleCollection?.FirstOrDefault(x => x.Channel.Id == channel.Channel.Id);
                
                if (model != null)
                {
                    // Both the item and its channel data are flipped, because saving reads
                    // Channel.IsInMyEltaria while the view binds to the item.
                    model.Channel.IsInMyEltaria = !channel.Channel.IsInMyEltaria;
                    model.IsInMyEltaria = model.Channel.IsInMyEltaria;
                    
                    // SelectionToastMessage is stored first because DoSaveCommand shows it once
                    // the save succeeds.
                    if (NavigateFromMyEltaria)
                    {
                        SelectionToastMessage = model.Channel.IsInMyEltaria ? EmbeddedResources.Channels.TxtChannelSubscribedToast : EmbeddedResources.Channels.TxtChannelUnsubscribedToast;
                        await DoSaveCommand();
                    }
                }
            }

            return handled;
        }

        async Task<bool> HandleShowMoreItem(BaseChannelItemViewModel channel)
        {
            // Set before the try so that a LoadChannels call during the fetch returns early; the
            // finally block clears it.
            IsLoading = true;
            var handled = false;

            try
            {
                if (channel is ShowMoreButtonChannelItemViewModel showMoreItem)
                {
                    handled = true;

                    // The show-more item is removed before the fetch, and the catch block adds it
                    // back if the fetch throws.
                    if (CompanyChannelsVisibleCollection != null && CompanyChannelsVisibleCollection.Contains(showMoreItem))
                    {
                        CompanyChannelsVisibleCollection.Remove(showMoreItem);
                    }

                    var response = await ChannelsService.Instance.GetAll(false, true);
                    _allChannels = response.Channels?.ToChannelItemViewModels();

                    // A response with no channel list returns false, and the show-more item stays
                    // removed.
                    if (_allChannels == null)
                    {
                        return false;
                    }

                    IEnumerable<BaseChannelItemViewModel> preselectedChannels =
                        CompanyChannelsVisibleCollection.Where(ch => ch.IsInMyEltaria).ToList();

                    CompanyChannelsVisibleCollection.Clear();
                    CompanyChannelsVisibleCollection.AddRange(_allChannels);

                    // Re-applies selections made before expanding, matched by id. For example, a
                    // channel ticked in the short list stays ticked in the full list. Flags are
                    // only ever set to true here, so channels that were not ticked keep the value
                    // the server sent.
                    foreach (var ch in CompanyChannelsVisibleCollection)
                    {
                        if (preselectedChannels != null && preselectedChannels.Any(c => c.Channel.Id == ch.Channel.Id))
                        {
                            ch.IsInMyEltaria = true;
                            ch.Channel.IsInMyEltaria = true;
                        }
                    }
                    // Raised explicitly because the collection instance is unchanged and only its
                    // contents were replaced.
                    await RaisePropertyChanged(() => CompanyChannelsVisibleCollection);
                }
            }
            catch (Exception ex)
            {
                // Put the show-more item back so the full list can be requested again.
                if (channel is ShowMoreButtonChannelItemViewModel item && CompanyChannelsVisibleCollection != null && !CompanyChannelsVisibleCollection.Contains(item))
                {
                    CompanyChannelsVisibleCollection.Add(item);
                }
                handled = false;
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoading = false;
            }
            return handled;
        }

        async Task DoSaveCommand()
        {
            try
            {
                IsLoading = true;

                // Counts items whose channel is marked as in My Eltaria. With none, a warning
                // toast is shown, NoChannelSelected is set and nothing is sent.
                if (CompanyChannelsVisibleCollection.Safe().Where(ch => ch is not null && ch.Channel is not null && ch.Channel.IsInMyEltaria.Equals(true)).Count() <= 0)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreNoChannelSelected);
                    NoChannelSelected = true;
                    return;
                }
                else
                {
                    IsSaving = true;

                    try
                    {
                        // Every listed channel is sent, selected or not, each carrying its own
                        // IsInMyEltaria flag. The show-more item is excluded because it has no
                        // Channel.
                        List<BaseChannelItemViewModel> channelsEndpointList = CompanyChannelsVisibleCollection.Safe().Where(c => c is not ShowMoreButtonChannelItemViewModel).Cast<BaseChannelItemViewModel>().ToList();
                        // Sends the channel data of every remaining item.
                        await ChannelsService.Instance.SaveMyEltariaAsync(channelsEndpointList.Select(c => c.Channel).Safe().ToList());

                        // From My Eltaria the user stays on this screen and sees the subscribe or
                        // unsubscribe toast. Otherwise, on Android this view model is closed
                        // first, and then navigation goes to the root.
                        if (NavigateFromMyEltaria)
                        {
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, SelectionToastMessage);
                        }
                        else
                        {
                            if (EltariaApp.Instance.CurrentDevice.IsDroid)
                            {
                                await ((IMvxNavigationService)NavigationService.Instance).Close(this);
                            }
                            await RootNavigationHelper.GoToRoot();
                        }
                        IsSaving = false;
                    }
                    catch (Exception ex)
                    {
                        // A failed save clears IsSaving, shows an error toast with the code
                        // derived from the exception, and then hands the exception to
                        // ManageViewModelException.
                        IsSaving = false;
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex));
                        ManageViewModelException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {

                // Runs on every exit, including the early return when no channel is selected.
                IsLoading = false;
            }
        }

        async Task DoRefresh()
        {
            // While offline the refresh does nothing and the cached channels are kept.
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            // Clear channels cache
            await ChannelsService.Instance.ClearChannels();

            // Load channels not from cache
            await LoadChannels();
        }

        #endregion //-----------------------------------------------
    }
}

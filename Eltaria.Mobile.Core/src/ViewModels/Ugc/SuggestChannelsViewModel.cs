/*
 * Holds the state behind the channel picker of a content draft and decides whether the draft may
 * be sent. One constructor reads per-type settings from the user service, and the other takes an
 * explicit channel list and a set of ids. The show command opens the selection screen and takes
 * back the chosen channels. When a draft was given, both commands copy the selection into it and
 * auto-save it. Title, CanSend and ShouldDisplayLabel are derived from SelectedChannels, and their
 * change notices are raised only by its setter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Ugc;

public class SuggestChannelsViewModel : MvxViewModel
{
    #region Variables

    private bool _areChannelsVisible;

    private bool _areChannelsMandatory;

    private ObservableCollection<ChannelSdo> _selectedChannels;

    private ObservableCollection<ChannelSdo> _availableChannels;

    private bool _isSingleChoice;

    /// <summary>
    /// Set only by the first constructor; when it is null, neither command writes or saves
    /// anything.
    /// </summary>
    private readonly UgcDraftModel _currentUgcDraft;

    #endregion

    #region Commands

    /// <summary>
    /// Command for show select channels
    /// </summary>
    public IMvxAsyncCommand ShowSelectChannelsCommand => new MvxAsyncCommand(DoShowSelectChannels);

    /// <summary>
    /// Command for save the selected channels
    /// </summary>
    public IMvxAsyncCommand SaveSelectedChannelsCommand => new MvxAsyncCommand(DoSaveSelectedChannels);
        
    #endregion

    #region Public Properties

    /// <summary>
    /// The view model's title depending on the number of channels
    /// </summary>
    public string Title
    {
        get
        {
            // For example, three selected channels give "title (3)". One channel or none gives the
            // bare title.
            if (SelectedChannels.Safe().Count > 1)
            {
                return $"{WriteContentStrings.TxtSuggestChannelTitle} ({SelectedChannels.Safe().Count})";
            }

            return WriteContentStrings.TxtSuggestChannelTitle ?? "";
        }
    }

    /// <summary>
    /// Determine if the UGC can be published or not
    /// </summary>
    public bool CanSend
    {
        get
        {
            // If channels are not mandatory, the draft can always be sent. Otherwise
            // SelectedChannels must be non-null and hold at least one item, so a mandatory empty
            // selection gives false.
            return !AreChannelsMandatory || AreChannelsMandatory && SelectedChannels?.Count > 0;
        }
    }

    /// <summary>
    /// Check if the the selected channels label can be displayed
    /// </summary>
    public bool ShouldDisplayLabel
    {
        get
        {
            return !SelectedChannels.Safe().Any();
        }
    }

    /// <summary>
    /// Show or hide the field depending on the current user or instance settings
    /// </summary>
    public bool AreChannelsVisible
    {
        get => _areChannelsVisible;
        set => SetProperty(ref _areChannelsVisible, value);
    }

    /// <summary>
    /// Channels are mandatory or not
    /// </summary>
    public bool AreChannelsMandatory
    {
        get => _areChannelsMandatory;
        set
        {
            SetProperty(ref _areChannelsMandatory, value);

            // CanSend reads this flag, so bindings must re-evaluate it.
            RaisePropertyChanged(() => CanSend);
        }
    }

    /// <summary>
    /// List of the selected channels
    /// </summary>
    public ObservableCollection<ChannelSdo> SelectedChannels
    {
        get => _selectedChannels;
        set
        {
            SetProperty(ref _selectedChannels, value);

            // These three properties read SelectedChannels but are notified only here, when the
            // collection is replaced. Adding or removing items in place would leave them stale,
            // which is why new collections are always assigned.
            RaisePropertyChanged(() => CanSend);
            RaisePropertyChanged(() => ShouldDisplayLabel);
            RaisePropertyChanged(() => Title);
        }
    }

    /// <summary>
    /// List of available channels
    /// </summary>
    public ObservableCollection<ChannelSdo> AvailableChannels
    {
        get => _availableChannels;
        set => SetProperty(ref _availableChannels, value);
    }

    /// <summary>
    /// Determine if the channel selection contains only one channel or multiple
    /// </summary>
    public bool IsSingleChoice
    {
        get => _isSingleChoice;
        set => SetProperty(ref _isSingleChoice, value);
    }

    #endregion

    #region Constructors

    public SuggestChannelsViewModel(CreateContentUgcTypeSdo type, UgcDraftModel currentUgcDraft = null)
    {
        // Blocks the constructor until the create-content infos are fetched, running the call on
        // the thread pool.
        var draftInfos = Task.Run(() => UserService.Instance.GetCreateContentInfos(CancellationToken.None)).Result;
            
        // Returning here leaves every flag false and both collections null.
        if (draftInfos == null) return;
            
        // Picks the settings for this content type. It yields null when there are no settings or
        // no matching entry.
        var ugcSettings = draftInfos.UgcSettings?.FirstOrDefault(s => s.Key == type).Value;

        _currentUgcDraft = currentUgcDraft;

        // Without settings, channels default to mandatory and single choice.
        AreChannelsMandatory = ugcSettings?.IsChannelRequired() ?? true;
        IsSingleChoice = ugcSettings?.IsChannelSingleChoice() ?? true;
        // The field is shown only if the settings allow editing and list at least one channel.
        AreChannelsVisible = ugcSettings is { IsChannelEditable: true } && ugcSettings?.AvailableChannels.Safe().Any() == true;
        AvailableChannels = new ObservableCollection<ChannelSdo>(ugcSettings?.AvailableChannels.Safe().OrderBy(ch => ch.Name) ?? Enumerable.Empty<ChannelSdo>());

        if (_currentUgcDraft != null && _currentUgcDraft.SelectedChannels.Safe().Any())
        {
            // A draft's existing selection is copied as is; it is not checked against the
            // available list.
            SelectedChannels = new ObservableCollection<ChannelSdo>(_currentUgcDraft.SelectedChannels);
        }
        else
        {
            SelectedChannels = new ObservableCollection<ChannelSdo>();
        }
    }
        
    /// <summary>
    /// Used without a draft, so the commands never save. Channels are always mandatory, and
    /// IsSingleChoice stays false.
    /// </summary>
    public SuggestChannelsViewModel(IList<ChannelSdo> availableChannels, 
        IList<Guid> selectedChannelsIds)
    {
        AreChannelsMandatory = true;
        AreChannelsVisible = availableChannels.Any();
        AvailableChannels = new ObservableCollection<ChannelSdo>(availableChannels);

        if (selectedChannelsIds.Any())
        {
            // Keeps only the available channels whose Id is in the given list, in the available
            // list's order; unknown ids are dropped.
            var filteredSelected =
                AvailableChannels.Safe().Where(c => selectedChannelsIds.Safe().Contains(c.Id)).ToList();
                
            SelectedChannels = new ObservableCollection<ChannelSdo>(filteredSelected);
        }
        else
        {
            SelectedChannels = new ObservableCollection<ChannelSdo>();
        }
    }

    #endregion

    #region Commands Methods

    /// <summary>
    /// Command to open channels selection
    /// </summary>
    private async Task DoShowSelectChannels()
    {
        try
        {
            var result =
                await NavigationService.Instance
                    .Navigate<SelectChannelsViewModel, SelectChannelsViewModel.Navigation,
                        IEnumerable<ChannelSdo>>(new SelectChannelsViewModel.Navigation(AvailableChannels, SelectedChannels, IsSingleChoice));

            // A null result keeps the current selection and skips saving.
            if (result != null)
            {
                SelectedChannels = new ObservableCollection<ChannelSdo>(result.Safe());

                if (_currentUgcDraft != null)
                {
                    // The draft gets its own list copy rather than the observable collection.
                    _currentUgcDraft.SelectedChannels = SelectedChannels.Safe().ToList();
                    await UgcService.Instance.SaveAutoDraft(_currentUgcDraft);
                }
            }
        }
        catch (Exception e)
        {
            // Failures from navigation or saving are logged and not rethrown, so the command
            // completes normally.
            AppLogger.Instance.TrackException(e);
        }
    }

    /// <summary>
    /// Command for auto-save the new list of selected channels
    /// </summary>
    private async Task DoSaveSelectedChannels()
    {
        // Does nothing without a draft or a selection.
        if (SelectedChannels != null && _currentUgcDraft != null)
        {
            _currentUgcDraft.SelectedChannels = SelectedChannels.Safe().ToList();
            await UgcService.Instance.SaveAutoDraft(_currentUgcDraft);
        }
    }

    #endregion
}

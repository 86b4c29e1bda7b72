/*
 * Drives the WhatsUp popup that lists challenge, notification, mandatory post and policy items.
 * PrepareImpl copies the navigation list into an ObservableCollection. Initialize then injects the
 * remove and post-detail commands into each item and logs the display and the first item's type.
 * The constructor subscribes to challenge bus streams and to WhatsUpUpdateMessage, and ViewDestroy
 * disposes them. Challenge events either refresh, remove or request items. Removing the last item
 * closes the popup and clears WhatsUpService.IsDisplayingWhatsUpPopup instead of emptying the
 * list.
 */
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Promotion.Enums;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions.DataExtensions;
using Eltaria.Mobile.Common.Models.Aop;
using Eltaria.Mobile.Common.Models.Promotion;
using Eltaria.Mobile.Common.Models.Ugc;
using Eltaria.Mobile.Core.ChallengeMessageBus;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.TimeLineHome;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.Services.WhatsUp.Models;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results.MyActivity;
using System.Reactive.Disposables;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Microsoft.Maui.ApplicationModel;

namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

public class WhatsUpPopupViewModel : BaseViewModel<WhatsUpPopupViewModel.Navigation>
{
    #region Fields
    /// <summary>
    /// Token for the WhatsUpUpdateMessage subscription; it is released in
    /// UnregisterToChallengeMessageBus.
    /// </summary>
    private MvxSubscriptionToken _updateSubscriptionToken;
    private MvxSubscriptionToken _removeSubscriptionToken;

    private bool _isVisible;
    private ObservableCollection<WhatsUpItemViewModel> _items;
    #endregion

    #region Properties & Data Accessor
    public Navigation Nav { get; set; }

    /// <summary>
    /// Groups the three challenge bus subscriptions so that one Dispose call ends them all.
    /// </summary>
    private CompositeDisposable _challengeMessageBusDisposable = new();
    #endregion

    #region Constructors
    public WhatsUpPopupViewModel() : base()
    {
        // Subscriptions start at construction, before PrepareImpl, so a message that arrives early
        // sees Items still null.
        RegisterToChallengeMessageBus();
    }
    #endregion

    #region Public Methods & MVVM Lifecycle
    public override Task Initialize()
    {
        return InitializeLogic();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // The base teardown runs first, then the subscriptions are released.
        base.ViewDestroy(viewFinishing);

        DoViewDestroy();
    }
    #endregion

    #region Commands & Actions for View
    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            _isVisible = value;
            RaisePropertyChanged(() => IsVisible);
        }
    }

    public ObservableCollection<WhatsUpItemViewModel> Items
    {
        get => _items;
        set
        {
            _items = value;
            RaisePropertyChanged(() => Items);
        }
    }

    public IMvxAsyncCommand<WhatsUpItemViewModel> RemoveItemCommand => new MvxAsyncCommand<WhatsUpItemViewModel>(DoRemoveItem);

    public IMvxAsyncCommand ClosePopupCommand => new MvxAsyncCommand(DoClosePopup);

    public IMvxAsyncCommand<PostMoblockViewModel> ShowPostDetailCommand => new MvxAsyncCommand<PostMoblockViewModel>(DoShowPostDetail);

    #endregion

    #region Private Methods
    protected override void PrepareImpl(Navigation parameter)
    {
        Nav = parameter;
        // The ObservableCollection constructor copies the list, so later additions and removals do
        // not change Nav.Items.
        Items = new ObservableCollection<WhatsUpItemViewModel>(Nav.Items);
    }

    private Task InitializeLogic()
    {
        // Items exist only after PrepareImpl, so the commands are injected here rather than in the
        // constructor.
        SetItemsRemoveCommand();
        SetPostDetailCommand();

        IsVisible = true;
        WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Popup, WhatsUpLogMessageType.WhatsUpPopupDisplayed));

        // Only the first item's content is logged as displayed, with a log type matching its
        // view-model class; any other type logs nothing beyond the popup event.
        if (Items?.FirstOrDefault() is WhatsUpChallengeItemViewModel challengeItem)
        {
            WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Challenge, WhatsUpLogMessageType.ContentDisplayed, challengeItem.Id));
        }
        else if (Items?.FirstOrDefault() is WhatsUpMandatoryNotificationViewModel notificationItem)
        {
            WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.MandatoryNotification, WhatsUpLogMessageType.ContentDisplayed, notificationItem.Id));
        }
        else if (Items?.FirstOrDefault() is WhatsUpMandatoryPostViewModel postItem)
        {
            WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.MandatoryPost, WhatsUpLogMessageType.ContentDisplayed, postItem.Id));
        }
        else if (Items?.FirstOrDefault() is WhatsUpPolicyViewModel policyItem)
        {
            WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Policy, WhatsUpLogMessageType.ContentDisplayed, policyItem.Id));
        }

        return Task.CompletedTask;
    }

    private void DoViewDestroy()
    {
        UnregisterToChallengeMessageBus();
    }

    private void RegisterToChallengeMessageBus()
    {
        // The field initializer already creates the container; this only matters if the field was
        // cleared by an earlier unregister.
        _challengeMessageBusDisposable ??= new CompositeDisposable();

        _challengeMessageBusDisposable.Add(ChallengeMessageBus.ChallengeMessageBus.Instance.ChallengeBegunObservable.Subscribe(DoChallengeBegunMessageReceived));
        _challengeMessageBusDisposable.Add(ChallengeMessageBus.ChallengeMessageBus.Instance.ChallengeEndedObservable.Subscribe(DoChallengeEndedMessageReceived));
        _challengeMessageBusDisposable.Add(ChallengeMessageBus.ChallengeMessageBus.Instance.NewChallengeAvailableObservable.Subscribe(DoNewChallengeAvailableMessageReceived));

        EltariaMvxMessenger.Instance.Subscribe<WhatsUpUpdateMessage>(ref _updateSubscriptionToken, DoUpdateItemsReceived);
    }

    private void UnregisterToChallengeMessageBus()
    {
        _challengeMessageBusDisposable?.Dispose();
        // Clearing the field means the next register call builds a fresh container instead of
        // adding to a disposed one.
        _challengeMessageBusDisposable = null;

        if (_updateSubscriptionToken != null)
        {
            EltariaMvxMessenger.Instance.Unsubscribe<WhatsUpUpdateMessage>(_updateSubscriptionToken);
        }
    }

    private void DoUpdateItemsReceived(WhatsUpUpdateMessage message)
    {
        // A null or empty list leaves the popup and the item commands untouched.
        if (message.ItemList == null || !message.ItemList.Any())
        {
            return;
        }
        
        foreach (var item in message.ItemList)
        {
            if (item is WhatsUpMandatoryNotificationViewModel)
            {
                // Each notification is put at index 0, so two notifications A then B end up as B,
                // A at the top; other items go to the end.
                Items.Insert(0, item);
            }
            else
            {
                Items.Add(item);
            }
        }

        Task.Run(() => RaisePropertyChanged(() => Items));
        // New items need the shared commands too, and IsUniqueItem must be recomputed now that the
        // count has changed.
        SetItemsRemoveCommand();
        SetPostDetailCommand();
    }

    private void SetItemsRemoveCommand()
    {
        foreach (var item in Items.Safe())
        {
            // With three items every entry gets false; only a list of exactly one marks its item
            // unique.
            item.IsUniqueItem = Items.Count == 1;
            item.RemoveCommand = RemoveItemCommand;
        }
    }

    private void SetPostDetailCommand()
    {
        foreach (var item in Items.Safe())
        {
            if (item is WhatsUpMandatoryPostViewModel model)
            {
                model.ShowPostDetailCommand = ShowPostDetailCommand;
            }
        }
    }

    private void DoChallengeBegunMessageReceived(ChallengeBegunPayloadSdo payload)
    {
        var itemToUpdate = Items.FirstOrDefault(i => i is WhatsUpChallengeItemViewModel challengeItem && challengeItem.Id == payload.ChallengeId) as WhatsUpChallengeItemViewModel;
        if (itemToUpdate != null)
        {
            // A matching challenge only reloads its details, in the background and not awaited.
            Task.Run(() => itemToUpdate.LoadChallengeDetail(true));
            return;
        }

        // An unknown challenge makes the popup ask WhatsUpService for the current items.
        WhatsUpService.Instance.GetItems(CancellationToken);
    }

    private void DoChallengeEndedMessageReceived(ChallengeEndedPayloadSdo payload)
    {
        var itemToRemove = Items.FirstOrDefault(i => i is WhatsUpChallengeItemViewModel challengeItem && challengeItem.Id == payload.ChallengeId);

        if (itemToRemove != null)
        {
            // Removal edits the bound collection and may close the view, so it is run through
            // MainThread.
            MainThread.InvokeOnMainThreadAsync(() => DoRemoveItem(itemToRemove));
        }
    }

    private void DoNewChallengeAvailableMessageReceived(NewChallengeAvailablePayloadSdo payload)
    {
        WhatsUpService.Instance.GetItems(CancellationToken);
    }

    private async Task DoRemoveItem(WhatsUpItemViewModel item)
    {
        // The last item is never removed: the popup closes and the service's display flag is
        // reset, so the list keeps one entry.
        if (Items.Count == 1)
        {
            await Close();
            WhatsUpService.Instance.IsDisplayingWhatsUpPopup = false;
            return;
        }

        Items.Remove(item);

        // After going from two items to one, the remaining item is marked unique.
        if (Items.Count() == 1)
        {
            Items.FirstOrDefault().IsUniqueItem = true;
        }

        await RaisePropertyChanged(() => Items);
    }

    private async Task DoClosePopup()
    {
        await Close();
        WhatsUpService.Instance.IsDisplayingWhatsUpPopup = false;
    }

    private async Task DoShowPostDetail(PostMoblockViewModel postMoblock)
    {
        try
        {
            // The popup is hidden while the post detail screen is open and shown again after it
            // returns.
            IsVisible = false;

            var result = await NavigationService.Instance
                .Navigate<PostDetailV2ViewModel, PostDetailV2ViewModel.PostNavigation, MyContentPostResult>(
                    PostDetailV2ViewModel.PostNavigation.Create(postMoblock, Guid.Empty, null, Guid.Empty)
                );

            // The detail screen reports whether the must-read flag was cleared. If so, the
            // mandatory post with the same Post.Id is removed, or the popup closes if that post
            // was the last item.
            if (result != null && result.ShouldClearMustRead)
            {
                var item = Items.FirstOrDefault(i => i is WhatsUpMandatoryPostViewModel postItem && postItem.PostVm.Post.Id == postMoblock.Post.Id);
                if (item != null)
                {
                    await DoRemoveItem(item);
                }
            }

            IsVisible = true;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    #endregion

    #region Sub Classes
    /// <summary>
    /// Wraps the initial item list that PrepareImpl copies into Items.
    /// </summary>
    public class Navigation
    {
        public List<WhatsUpItemViewModel> Items { get; set; }

        public Navigation(List<WhatsUpItemViewModel> items)
        {
            Items = items;
        }
    }
    #endregion
}

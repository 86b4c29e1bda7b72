/*
 * View model for a list of failed user-content publications that keeps the list in step with
 * messenger updates. Initialize starts a load from UgcService and subscribes to three message
 * types on the main thread, and ViewAppearing reloads the list. Each handler finds its item by
 * MessageId, falling back to UgcService's current publication id where the message carries none,
 * then adds or removes the item or changes its queued state, progress or video. DoSendAllUgcs
 * publishes each sendable item's message again, flagged as failed. The subscriptions are dropped
 * only when the view finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.FailedUGCs;

public class FailedUGCsViewModel : MvxViewModel
{
    #region Commands

    /// <summary>
    /// The getter builds a new MvxCommand on every access.
    /// </summary>
    public IMvxCommand SendAllUgcsCommand => new MvxCommand(DoSendAllUgcs);

    #endregion

    #region Props

    private MvxObservableCollection<FailedUgcItemViewModel> _contents;

    public MvxObservableCollection<FailedUgcItemViewModel> Contents
    {
        get => _contents;
        set => SetProperty(ref _contents, value, nameof(Contents));
    }

    /// <summary>
    /// Recomputed from Contents after each load, add and remove, so the view can show an empty
    /// state.
    /// </summary>
    private bool _hasContents = false;

    public bool HasContents
    {
        get => _hasContents;
        set => SetProperty(ref _hasContents, value, nameof(HasContents));
    }

    private bool _isLoading = false;

    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value, nameof(IsLoading));
    }

    #endregion

    #region Tokens

    /// <summary>
    /// Passed by ref to SubscribeOnMainThread in Initialize and handed back to Unsubscribe in
    /// ViewDestroy.
    /// </summary>
    private MvxSubscriptionToken _notProcessedToken;

    private MvxSubscriptionToken _ugcCreationToken;

    private MvxSubscriptionToken _ugcVideoThumbnailToken;

    #endregion

    public FailedUGCsViewModel()
    {
    }

    public override async Task Initialize()
    {
        // InitContents is async void and is not awaited, so the subscriptions below can fire
        // before Contents is set; each handler tolerates a null Contents.
        InitContents();


        EltariaMvxMessenger.Instance.SubscribeOnMainThread<UpdateUGCsNotProcessedMessage>(ref _notProcessedToken,
            OnUpdateUGCsNotProcessedMessageReceived);

        EltariaMvxMessenger.Instance.SubscribeOnMainThread<ReportUgcCreationProgressMessage>(ref _ugcCreationToken,
            OnUgcCreationReceived);

        EltariaMvxMessenger.Instance.SubscribeOnMainThread<UpdateFailedUgcVideoThumbnail>(ref _ugcVideoThumbnailToken,
            OnUpdateUgcVideoThumbnailReceived);
    }

    private void OnUpdateUgcVideoThumbnailReceived(UpdateFailedUgcVideoThumbnail message)
    {
        // A message without a UgcMessage targets whatever publication the service is currently
        // processing.
        var messageId = message.UgcMessage?.MessageId ?? UgcService.Instance.CurrentUgcPublicationId;

        var item = Contents?.FirstOrDefault(c => c.PublishMessage.MessageId == messageId);

        if (item is not null)
        {
            // Keeps the item's own video when the message brings none.
            item.Video = message.UgcMessage?.Video ?? item.PublishMessage.Video;
        }
    }

    private void OnUgcCreationReceived(ReportUgcCreationProgressMessage message)
    {
        // Same fallback as the thumbnail handler when the report carries no publication id.
        var messageId = message.PublishMessageId ?? UgcService.Instance.CurrentUgcPublicationId;

        var item = Contents?.FirstOrDefault(c => c.PublishMessage.MessageId == messageId);

        if (item is not null)
        {
            // A progress report means the item is being processed, so it is shown as queued and
            // given the report to display.
            item.IsQueued = true;
            item.Progress = message.ReportViewModel;
        }
    }

    private void OnUpdateUGCsNotProcessedMessageReceived(UpdateUGCsNotProcessedMessage message)
    {
        var item = Contents?.FirstOrDefault(c => c.PublishMessage.MessageId == message.UgcMessage.MessageId);

        switch (message.UgcMessageState)
        {
            case UpdateUGCsNotProcessedMessage.State.Waiting:
                if (item is null)
                    return;

                item.IsQueued = false;
                break;
            case UpdateUGCsNotProcessedMessage.State.Added:
                // Contents is still null when the first load found nothing or has not finished
                // yet.
                Contents ??= new MvxObservableCollection<FailedUgcItemViewModel>();
                Contents.Add(MessageToItemConversion(message.UgcMessage));
                HasContents = Contents.Any();
                break;
            case UpdateUGCsNotProcessedMessage.State.Removed:
                if (item is null)
                    return;

                Contents.Remove(item);
                HasContents = Contents?.Any() ?? false;
                break;
            case UpdateUGCsNotProcessedMessage.State.Sending:
                if (item is null)
                    return;
                item.IsQueued = true;
                break;
        }

        // Reached for every state except Waiting, Removed or Sending with no matching item, which
        // return early.
        RaisePropertyChanged(() => Contents);
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);

        // While viewFinishing is false, the subscriptions stay active and the view model keeps
        // receiving updates.
        if (viewFinishing)
        {
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateUGCsNotProcessedMessage>(_notProcessedToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ReportUgcCreationProgressMessage>(_ugcCreationToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateFailedUgcVideoThumbnail>(_ugcVideoThumbnailToken);
        }
    }

    public override void ViewAppearing()
    {
        // Reloads from the service each time the view appears.
        InitContents();
    }

    private async void InitContents()
    {
        IsLoading = true;
        var ugcs = await UgcService.Instance.GetFailedUGCs();

        // A null or empty result leaves the current Contents untouched; HasContents below is
        // computed from it either way.
        if (ugcs is not null && ugcs.Any())
        {
            var list = new List<FailedUgcItemViewModel>();

            foreach (var ugc in ugcs)
            {
                var item = MessageToItemConversion(ugc);

                // Only items built here get the media icon flag; items added later through an
                // Added message do not.
                if (ugc.IsVideo)
                    item.ShouldDisplayMediaIcon = true;

                list.Add(item);
            }

            Contents = new MvxObservableCollection<FailedUgcItemViewModel>(list);
        }

        HasContents = Contents?.Any() ?? false;

        IsLoading = false;
    }


    /// <summary>
    /// Builds the title, description and share flag from the publish type. Media and link use the
    /// first content entry's Title and Content and its share setting, but only when NewUgcContent
    /// has the matching type. Idea uses the first Idea, and quickpoll uses the first Question. Any
    /// other case keeps the empty strings and false.
    /// </summary>
    private FailedUgcItemViewModel MessageToItemConversion(PublishUgcMessage ugc)
    {
        var title = string.Empty;
        var description = string.Empty;
        var canShare = false;

        switch (ugc.PublishType)
        {
            case UgcPublishType.media when ugc.NewUgcContent is UserPhotoVideoContentCreationSdo photoVideoSdo:
                title = photoVideoSdo.Contents?.FirstOrDefault().Title;
                description = photoVideoSdo.Contents?.FirstOrDefault().Content;
                canShare = photoVideoSdo.AllowUsersToShareOnSocialNetwork;
                break;
            case UgcPublishType.link when ugc.NewUgcContent is UserExternalContentCreationSdo externalContentSdo:
                title = externalContentSdo.Contents?.FirstOrDefault().Title;
                description = externalContentSdo.Contents?.FirstOrDefault().Content;
                canShare = externalContentSdo.AllowUsersToShareOnSocialNetwork;
                break;
            case UgcPublishType.idea:
                if (ugc.NewUgcContent is UserIdeaCreationSdo ideaSdo)
                    title = ideaSdo.Contents?.FirstOrDefault().Idea;
                break;
            case UgcPublishType.quickpoll:
                if (ugc.NewUgcContent is UserPollCreationSdo pollSdo)
                    title = pollSdo.Contents?.FirstOrDefault().Question;
                break;
        }


        // Both conditions must hold: for example, a message still in ProcessUgcQueue while
        // IsProcessingQueue is false gives isQueued false.
        var isQueued = UgcService.Instance.ProcessUgcQueue.Safe()
                           .Any(m => m.MessageId == ugc.MessageId)
                       && UgcService.Instance.IsProcessingQueue;

        var success = new FailedUgcItemViewModel
        {
            Title = title,
            Desc = description,
            Categories = ugc.NewUgcContent.CategoryIds,
            Channels = ugc.NewUgcContent.ChannelIds,
            Images = ugc.Images?.ToList(),
            PublicationDateEnd = ugc.NewUgcContent.PublicationEndDate,
            PublicationDateStart = ugc.NewUgcContent.PublicationStartDate,
            Video = ugc.Video,
            CanShare = canShare,
            Type = ugc.PublishType,
            PublishMessage = ugc,
            IsQueued = isQueued
        };

        return success;
    }

    private void DoSendAllUgcs()
    {
        foreach (var failedUgcItemViewModel in Contents)
        {
            // Items that hide the send button are skipped.
            if (!failedUgcItemViewModel.ShouldDisplaySendBtn)
                continue;

            // The message is flagged as failed before it is published again on the messenger.
            failedUgcItemViewModel.PublishMessage.IsFailed = true;
            EltariaMvxMessenger.Instance.Publish(failedUgcItemViewModel.PublishMessage);
        }
    }
}

/*
 * Drives the chat bottom bar that appears when a message is selected. The selection lives in
 * SelectedCopyAction, and button visibility is recomputed from it by comparing the message creator
 * with the current user and checking the conversation type and admin flag. Deselecting does not
 * clear at once; a 200 ms timer clears it instead. Each command cancels that timer, captures the
 * selected message, clears the selection and forwards the message to the matching command on the
 * parent chat view model.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;

public class ChatBottomBarViewModel : MvxViewModel
{
    private IChatMessagesViewModel _parent;
    private CopyActionParameters _selectedCopyAction;
    private bool _isAdmin;
    private IDisposable _closeBottomBarTimer;

    public IChatMessagesViewModel Parent
    {
        get => _parent;
        set => SetProperty(ref _parent, value);
    }

    public CopyActionParameters SelectedCopyAction
    {
        get => _selectedCopyAction;
        set
        {
            SetProperty(ref _selectedCopyAction, value);
            // The visibility flags are computed rather than stored, so each one must be raised
            // explicitly whenever the selection changes.
            RaisePropertyChanged(() => ShouldShowDeleteButton);
            RaisePropertyChanged(() => ShouldShowReplyButton);
            RaisePropertyChanged(() => ShouldShowCopyButton);
            RaisePropertyChanged(() => ShouldShowDetailButton);
            RaisePropertyChanged(() => ShouldShowBottomBar);
        }
    }

    public bool ShouldShowDeleteButton => GetShouldShowDeleteButton();
    public bool ShouldShowReplyButton => GetShouldShowReplyButton();
    public bool ShouldShowCopyButton => GetShouldShowCopyButton();
    public bool ShouldShowDetailButton => GetShouldShowDetailButton();

    public bool ShouldShowBottomBar =>
        ShouldShowCopyButton || ShouldShowDetailButton || ShouldShowDeleteButton || ShouldShowReplyButton;

    public bool IsAdmin
    {
        get => _isAdmin;
        set => SetProperty(ref _isAdmin, value);
    }

    /// <summary>
    /// Each read of these command properties builds a new command instance.
    /// </summary>
    public IMvxCommand<CopyActionParameters> SetSelectedCopyActionCommand =>
        new MvxCommand<CopyActionParameters>(SetSelectedCopyAction);

    public IMvxAsyncCommand CopyMessageCommand => new MvxAsyncCommand(DoCopyMessage);
    public IMvxAsyncCommand DeleteMessageCommand => new MvxAsyncCommand(DoDeleteMessage);
    public IMvxAsyncCommand ReplyCommand => new MvxAsyncCommand(DoReply);
    public IMvxAsyncCommand ShowMessageDetail => new MvxAsyncCommand(DoShowMessageDetail);

    public void OnDismiss()
    {
    }

    public ChatBottomBarViewModel(IChatMessagesViewModel parent)
    {
        Parent = parent;
    }

    private void SetSelectedCopyAction(CopyActionParameters parameters)
    {
        // A null selection takes effect after 200 ms rather than at once, so a command run within
        // that window still finds the selected message. Any earlier pending timer is disposed
        // first, so only one is ever active.
        if (parameters is null)
        {
            _closeBottomBarTimer?.Dispose();
            _closeBottomBarTimer =
                Observable.Interval(TimeSpan.FromMilliseconds(200))
                    .Subscribe(ClearSelectedCopyAction);

            return;
        }

        SelectedCopyAction = parameters;
    }

    /// <summary>
    /// Interval would keep ticking, so the subscription is disposed after the first tick; the tick
    /// argument is unused.
    /// </summary>
    private void ClearSelectedCopyAction(long timer)
    {
        SelectedCopyAction = null;

        if (_closeBottomBarTimer is not null)
        {
            _closeBottomBarTimer.Dispose();
            _closeBottomBarTimer = null;
        }
    }

    private async Task DoCopyMessage()
    {
        // Cancelling the pending clear stops the timer from firing later against a selection this
        // command has already consumed.
        if (_closeBottomBarTimer is not null)
        {
            _closeBottomBarTimer.Dispose();
            _closeBottomBarTimer = null;
        }

        var selectedMessage = SelectedCopyAction?.SelectedMessage;
        var selectedCopyActionType = SelectedCopyAction?.ActionType;

        // The message and action type are captured first, because clearing the selection makes
        // every visibility flag false.
        SelectedCopyAction = null;

        if (selectedMessage is not null)
        {
            // Any action type other than CopyMessage copies the link preview's link, and does
            // nothing when there is no preview or the link is blank.
            if (selectedCopyActionType == CopyMessageActionType.CopyMessage)
            {
                await Parent.CopyMessageCommand.ExecuteAsync(selectedMessage);
            }
            else
            {
                if (selectedMessage.LinkPreview is not null &&
                    selectedMessage.LinkPreview.Link.IsNotNullOrWhiteSpace())
                {
                    await Parent.CopyLinkCommand.ExecuteAsync(selectedMessage.LinkPreview.Link);
                }
            }
        }
    }

    private async Task DoDeleteMessage()
    {
        if (_closeBottomBarTimer is not null)
        {
            _closeBottomBarTimer.Dispose();
            _closeBottomBarTimer = null;
        }

        var selectedMessage = SelectedCopyAction?.SelectedMessage;

        SelectedCopyAction = null;


        if (selectedMessage is not null)
        {
            await Parent?.DeleteMessageCommand.ExecuteAsync(selectedMessage);
        }
    }

    private async Task DoReply()
    {
        if (_closeBottomBarTimer is not null)
        {
            _closeBottomBarTimer.Dispose();
            _closeBottomBarTimer = null;
        }

        if (SelectedCopyAction is not null)
        {
            ChatDialogMessageViewModel selectedMessage = SelectedCopyAction?.SelectedMessage;

            SelectedCopyAction = null;


            if (selectedMessage is not null)
            {
                await Parent.ReplyCommand.ExecuteAsync(selectedMessage);
            }
        }
    }

    private async Task DoShowMessageDetail()
    {
        if (_closeBottomBarTimer is not null)
        {
            _closeBottomBarTimer.Dispose();
            _closeBottomBarTimer = null;
        }

        if (SelectedCopyAction is not null)
        {
            ChatDialogMessageViewModel selectedMessage = SelectedCopyAction?.SelectedMessage;

            SelectedCopyAction = null;


            if (selectedMessage is not null)
            {
                await Parent.ShowMessageDetail.ExecuteAsync(selectedMessage);
            }
        }
    }

    private bool GetShouldShowReplyButton()
    {
        if (SelectedCopyAction == null)
        {
            return false;
        }

        // Shown for messages with neither audio nor a file, or for files sent by someone else. For
        // example, the current user's own file message hides it, while another user's message with
        // audio and a file shows it.
        return (!SelectedCopyAction.SelectedMessage.ContainsAudio &&
                !SelectedCopyAction.SelectedMessage.ContainsFile)
               || (SelectedCopyAction.SelectedMessage.ContainsFile &&
                   SelectedCopyAction.SelectedMessage.CreatorId !=
                   EltariaApp.Instance.CurrentUserProfile.User.Id);
    }

    private bool GetShouldShowCopyButton()
    {
        if (SelectedCopyAction == null)
        {
            return false;
        }

        // Only text-style messages qualify: any file, image or audio hides the copy button.
        return !SelectedCopyAction.SelectedMessage.ContainsFile &&
               !SelectedCopyAction.SelectedMessage.ContainsImage &&
               !SelectedCopyAction.SelectedMessage.ContainsAudio;
    }

    private bool GetShouldShowDeleteButton()
    {
        if (SelectedCopyAction == null)
        {
            return false;
        }

        // In managed conversations only the creator may delete, even when IsAdmin is set;
        // elsewhere an admin may delete any message. An admin viewing another user's message
        // therefore sees the button only outside managed conversations.
        if (Parent.ConversationType == RoomConversationTypeSdo.Managed)
        {
            if (SelectedCopyAction.SelectedMessage.CreatorId != EltariaApp.Instance.CurrentUserProfile.User.Id)
            {
                return false;
            }
        }

        return
            IsAdmin || SelectedCopyAction.SelectedMessage.CreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id;
    }

    private bool GetShouldShowDetailButton()
    {
        if (SelectedCopyAction == null)
        {
            return false;
        }

        // An empty Id is excluded, so only the current user's messages that carry a real id get
        // the detail button.
        return SelectedCopyAction.SelectedMessage.CreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id &&
               SelectedCopyAction.SelectedMessage.Id != Guid.Empty;
    }
}

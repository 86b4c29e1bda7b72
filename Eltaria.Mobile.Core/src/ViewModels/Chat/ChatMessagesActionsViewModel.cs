using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

/// <summary>
/// The action sheet of one chat message. It closes with a Result naming the chosen action, or null
/// on cancel; the chat screen runs that action.
/// </summary>
public class ChatMessagesActionsViewModel : BaseViewModel<ChatMessagesActionsViewModel.Navigation, ChatMessagesActionsViewModel.Result>
{
    public class Navigation
    {
        public Navigation(ChatDialogMessageViewModel message, bool isAdmin)
        {
            Message = message;
            IsAdmin = isAdmin;
        }

        public ChatDialogMessageViewModel Message { get; set; }
        public bool IsAdmin { get; set; }
    }

    public class Result
    {
        public bool Copy { get; set; }
        public bool Reply { get; set; }
        public bool Delete { get; set; }
        public bool Infos { get; set; }
    }

    private ChatDialogMessageViewModel _message;
    private bool _isAdmin;

    public ChatDialogMessageViewModel Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    public bool IsAdmin
    {
        get => _isAdmin;
        set => SetProperty(ref _isAdmin, value);
    }

    private bool IsMine => Message?.CreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id;

    /// <summary>
    /// Copy is offered for messages with no file, image or audio.
    /// </summary>
    public bool ShouldShowCopyButton => Message != null && !Message.ContainsFile && !Message.ContainsImage && !Message.ContainsAudio;

    /// <summary>
    /// Reply is offered for messages with neither audio nor file, and for other users' files.
    /// </summary>
    public bool ShouldShowReplyButton => Message != null &&
                                         ((!Message.ContainsAudio && !Message.ContainsFile) || (Message.ContainsFile && !IsMine));

    /// <summary>
    /// An admin may delete any message, other users only their own.
    /// </summary>
    public bool ShouldShowDeleteButton => Message != null && (IsAdmin || IsMine);

    /// <summary>
    /// Details are offered for the user's own messages the server has confirmed.
    /// </summary>
    public bool ShouldShowDetailButton => Message != null && IsMine && Message.Id != Guid.Empty;

    public IMvxAsyncCommand CopyCommand => new MvxAsyncCommand(() => CloseWith(new Result { Copy = true }));
    public IMvxAsyncCommand ReplyCommand => new MvxAsyncCommand(() => CloseWith(new Result { Reply = true }));
    public IMvxAsyncCommand DeleteCommand => new MvxAsyncCommand(() => CloseWith(new Result { Delete = true }));
    public IMvxAsyncCommand InfosCommand => new MvxAsyncCommand(() => CloseWith(new Result { Infos = true }));
    public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => CloseWith(null));

    protected override void PrepareImpl(Navigation parameter)
    {
        Message = parameter.Message;
        IsAdmin = parameter.IsAdmin;
    }

    private Task CloseWith(Result result)
    {
        return NavigationService.Instance.Close(this, result);
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Managers;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Resx;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.Tabs.Profile;
using Eltaria.Search.Models;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

public partial class ChatMessagesViewModel : Base.BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, Interfaces.IChatMessagesViewModel
{
    private async Task DoUserDeletion(SubViewModels.ChatDialogMessageViewModel message)
    {
        var deletionType = ChatMessageDeletionTypeSdo.Creator;

        var participant = Participants?.FirstOrDefault(p => p.Id == EltariaApp.Instance.CurrentUserProfile.User.Id);

        // Nothing is deleted when the current user is not among the participants.
        if (participant == null)
        {
            return;
        }

        // The creator deleting their own message counts as Self even if they are also an admin. A
        // participant who is neither creator nor admin of any kind keeps the Self default.
        if (participant.Id == message.CreatorId)
        {
            // OWNER
            deletionType = ChatMessageDeletionTypeSdo.Creator;
        }
        else if (participant.IsAdmin)
        {
            // ADMIN
            deletionType = ChatMessageDeletionTypeSdo.RoomAdmin;
        }
        else if (EltariaApp.Instance.CurrentUserProfile.IsAdmin)
        {
            // GLOBAL ADMIN
            deletionType = ChatMessageDeletionTypeSdo.PlatformAdmin;
        }

        // Id, creation time, creator, type and viewer list are copied so the notice keeps the
        // message's place and its read markers.
        var deletedMessage = new ChatDialogMessageViewModel()
        {
            Id = message.Id,
            Text = ChatHelper.GetDeletedResx(EltariaApp.Instance.CurrentUserProfile.User.Id, deletionType, EltariaApp.Instance.CurrentUserProfile.User.DisplayName),
            DeleterId = EltariaApp.Instance.CurrentUserProfile.User.Id,
            DeletionType = deletionType,
            DeleterName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
            MessageState = BaseMessageViewModel.State.Deleted,
            CreatedAt = message.CreatedAt,
            CreatorId = message.CreatorId,
            User = message.User,
            Type = message.Type,
            ViewedByUsersList = message.ViewedByUsersList
        };

        var realChatMessageViewModel = GroupedMessages.SelectMany(d => d.Messages).ToList().FirstOrDefault(m => m.Id == message.Id);

        if (realChatMessageViewModel == null)
        {
            return;
        }

        var section = GroupedMessages.FirstOrDefault(g => g.Messages.Any(m => m.Id == message.Id));
        if (section != null)
        {
            var sectionId = GroupedMessages.IndexOf(section);
            if (sectionId >= 0)
            {
                deletedMessage.SectionIndex = sectionId;
                var rowId = section.Messages.IndexOf(realChatMessageViewModel);
                if (rowId >= 0)
                {
                    deletedMessage.RowIndex = rowId;

                    // Replaces the entry in place, so section and row positions of all other
                    // messages stay the same.
                    GroupedMessages[sectionId].Messages[rowId] = deletedMessage;
                }
            }
        }

        if (realChatMessageViewModel.IsLastMessage)
        {
            realChatMessageViewModel.IsLastMessage = false;
        }

        RemoveAnswersIfExist(message.Id, deletedMessage.DeleterId, deletedMessage.DeletionType, deletedMessage.DeleterName);

        // Runs after the replacement so the newest message is picked from the updated list.
        SetupLastMessage();
        MessageDeleted?.Invoke(this, deletedMessage);
        await SaveMessagesInCache();
    }

    private async Task HandleDeletedMessagesFromList(IEnumerable<SubViewModels.ChatDialogMessageViewModel> messagesViewModel)
    {
        foreach (var messageViewModel in messagesViewModel)
        {
            var realChatMessageViewModel = GroupedMessages.Safe().SelectMany(d => d.Messages).FirstOrDefault(m => m.Id == messageViewModel.Id);

            if (realChatMessageViewModel == null)
            {
                continue;
            }
            // The deleted-notice text must be set before the comparison below, which checks for an
            // identical existing notice.
            messageViewModel.Text = ChatHelper.GetDeletedResx(messageViewModel.DeleterId, messageViewModel.DeletionType, messageViewModel.DeleterName);

            // If the message is already deleted with the same notice, only its quoted replies are
            // refreshed and the list entry is left in place, so repeated deletion events do
            // nothing more.
            if (realChatMessageViewModel.MessageState == ChatDialogMessageViewModel.State.Deleted && realChatMessageViewModel.Text == messageViewModel.Text)
            {
                RemoveAnswersIfExist(realChatMessageViewModel.Id, realChatMessageViewModel.DeleterId, realChatMessageViewModel.DeletionType, realChatMessageViewModel.DeleterName);
                continue;
            }

            var section = GroupedMessages.Safe().FirstOrDefault(g => g.Messages.Any(m => m.Id == messageViewModel.Id));

            if (section != null)
            {
                var sectionId = GroupedMessages.IndexOf(section);
                if (sectionId >= 0)
                {
                    var rowId = section.Messages.IndexOf(realChatMessageViewModel);
                    if (rowId >= 0)
                    {
                        GroupedMessages[sectionId].Messages[rowId] = messageViewModel;
                    }
                }
            }

            if (messageViewModel.IsLastMessage)
            {
                messageViewModel.IsLastMessage = false;
            }

            RemoveAnswersIfExist(realChatMessageViewModel.Id, messageViewModel.DeleterId, messageViewModel.DeletionType, messageViewModel.DeleterName);
        }

        SetupLastMessage();
        MessagesDeleted?.Invoke(this, messagesViewModel);
        await SaveMessagesInCache();
    }

    private void RemoveAnswersIfExist(Guid messageId, Guid deleterId, ChatMessageDeletionTypeSdo deletionType, string deleterName)
    {
        // Materialised first because the loop reassigns a property of the messages it walks.
        foreach (var m in GroupedMessages.Safe().SelectMany(d => d.Messages).Where(m => m.OriginalMessage?.Id == messageId).ToList().Safe().ToList())
        {
            // A fresh quote object keeps only the author; the original quoted text is replaced by
            // the deleted notice.
            m.OriginalMessage = new OriginalMessageViewModel()
            {
                User = m.OriginalMessage?.User,
                MessageState = ChatDialogMessageViewModel.State.Deleted,
                Text = ChatHelper.GetDeletedResx(deleterId, deletionType, deleterName)
            };
        }
    }

    private SubViewModels.ChatDialogMessageViewModel GetLastValidMessage()
    {
        foreach (var section in GroupedMessages)
        {
            if (section.Messages != null && section.Messages.Any())
            {
                // Sections and their messages are ordered newest first (new messages go in at
                // index 0 of the first section), so the first entry of the first non-empty section
                // is the newest message. Returns null when every section is empty.
                return section.Messages.FirstOrDefault();
            }
        }

        return null;
    }

    private async Task AddMessageToListImpl(SubViewModels.ChatDialogMessageViewModel messageViewModel, bool shouldSave)
    {
        // With no sections the new message is dropped, not added.
        if (GroupedMessages == null || !GroupedMessages.Any())
        {
            return;
        }

        var lastMessageSection = GroupedMessages?.FirstOrDefault();

        if (lastMessageSection != null)
        {
            lastMessageSection.Messages.Insert(0, messageViewModel);
        }
        SetupLastMessage();
        // Callers adding many messages can pass false and save once at the end.
        if (shouldSave)
        {
            await SaveMessagesInCache();
        }
    }

#if EARLIER_VIEWERSHIP_MODEL // An earlier form of InitViewership (ChatMessagesViewModel.Insertion.cs), on participant fields
    // (LastConnectedAt, FullName, PicUrl) and viewer types the app no longer has; its callers use InitViewership.
    private async Task DoMessageViewerShipSetup(bool forceRefresh = false)
    {
        // Runs once per view model unless forceRefresh is set.
        if (GroupedMessages == null || (_didInitViewership && !forceRefresh))
        {
            return;
        }

        if (UsersViewStates == null || !UsersViewStates.Any())
        {
            UsersViewStates = SocObservableCollection<ChatRoomParticipantSdo>.From(ChatHelper.GetOrSetUsersViewership());
        }

        if (UsersViewStates.Any())
        {
            _didInitViewership = true;
            Stopwatch sw = new();
            sw.Start();
            AppLogger.Instance.LogMessageType(DbConstants.MessageType.Temp, $"DoMessageViewerShipSetup ::: FIRST METHOD : {sw.ElapsedMilliseconds} ms");
            var groupedMessagesFlatten = GroupedMessages.SelectMany(g => g.Messages).ToList();
            // Because && binds tighter than ||, a message with a null viewer list qualifies
            // whatever its time, while a message with a list qualifies only if it lacks this user
            // and was created at or before the user's LastConnectedAt.
            var connectedUsers = UsersViewStates.Where(u => u.IsConnected && groupedMessagesFlatten.Any(m =>
                    m.CreatorId != u.Id && (m.ViewedByUsersList == null || !m.ViewedByUsersList.Any(ur => ur.UserImage.UserId == u.Id) &&
                    u.LastConnectedAt >= m.CreatedAt))).ToList();
            sw.Restart();
            AppLogger.Instance.LogMessageType(DbConstants.MessageType.Temp, $"DoMessageViewerShipSetup ::: FIRST LINQ : {sw.ElapsedMilliseconds} ms");
            if (connectedUsers.Any())
            {
                foreach (var user in UsersViewStates)
                {
                    if (!user.IsConnected || groupedMessagesFlatten.All(m => m.CreatorId == user.Id || (m.ViewedByUsersList != null && m.ViewedByUsersList.Any(ur => ur.UserImage.UserId == user.Id) && user.LastConnectedAt < m.CreatedAt)))
                    {
                        continue;
                    }
                    // Messages run newest first, so this picks the newest qualifying message as
                    // the user's read marker. With non-null lists, M3 at 10:05, M2 at 10:00 and a
                    // user last connected at 10:02 give M2.
                    var lastMessage = groupedMessagesFlatten.FirstOrDefault(m => m.CreatorId != user.Id &&
                                                      (m.ViewedByUsersList == null || !m.ViewedByUsersList.Any(ur => ur.UserImage.UserId == user.Id) &&
                                                      user.LastConnectedAt >= m.CreatedAt));
                    if (lastMessage != null)
                    {
                        if (lastMessage.ViewedByUsersList == null)
                        {
                            lastMessage.ViewedByUsersList = new SocObservableCollection<ChatViewerViewModel>() { new ChatViewerViewModel()
                            {
                                UserImage = new UserPreviewViewModel()
                                {
                                    UserAbbreviation=user.Abbreviation,
                                    UserName=user.FullName,
                                    UserId=user.Id,
                                    UserPicUri=user.PicUrl
                                },
                                DateTimeOffset=user.LastConnectedAt
                            } };
                        }
                        else if (lastMessage.ViewedByUsersList.All(u => u.UserImage.UserId != user.Id))
                        {
                            lastMessage.ViewedByUsersList.Add(new ChatViewerViewModel()
                            {
                                UserImage = new UserPreviewViewModel()
                                {
                                    UserAbbreviation = user.Abbreviation,
                                    UserName = user.FullName,
                                    UserId = user.Id,
                                    UserPicUri = user.PicUrl
                                },
                                DateTimeOffset = user.LastConnectedAt
                            });
                        }
                    }
                }
            }

            sw.Stop();
            AppLogger.Instance.LogMessageType(DbConstants.MessageType.Temp, $"DoMessageViewerShipSetup ::: FIRST FOREACH LOOP : {sw.ElapsedMilliseconds} ms");

            UpdateConnectedUsersViewership();
        }
        else
        {
            // Left unset so the next call retries once viewer states are available.
            _didInitViewership = false;
        }
    }
#endif

    private void ProcessUsersWithoutMessage()
    {
        lock (viewedByUsersLock)
        {
            if (UsersWithoutMessageViewership == null || !UsersWithoutMessageViewership.Any() || GroupedMessages == null)
            {
                return;
            }

            // Loops over a copy, so the loop does not depend on the collection staying unchanged.
            foreach (var user in UsersWithoutMessageViewership.ToList())
            {
                AddUserViewerShip(user, true);
            }
        }
    }

    private async Task ChangeUserViewerShip(ChatRoomParticipantSdo user, bool leftRoom = false)
    {
        if (GroupedMessages == null)
        {
            return;
        }

        try
        {
            lock (viewedByUsersLock)
            {
                // The user is removed from every message's viewer list, so after re-adding they
                // sit on at most one message.
                var concernedMessages = GroupedMessages.SelectMany(g => g.Messages).Where(m => m.ViewedByUsersList != null && m.ViewedByUsersList.Any(u => u.UserImage?.UserId == user.Id)).ToList();

                if (concernedMessages != null && concernedMessages.Any())
                {
                    foreach (var chatMessage in concernedMessages.ToList())
                    {
                        chatMessage.ViewedByUsersList.RemoveAll(u => u.UserImage.UserId == user.Id);
                    }
                }

            }

            // A user who left the room is only removed, never re-added.
            if (!leftRoom)
            {
                // Called outside the lock on viewedByUsersLock.
                AddUserViewerShip(user, false);
            }
        }
        catch (Exception e)
        {
            // Failures are logged and swallowed, so one user's error does not stop the others.
            AppLogger.Instance.TrackException(e);
        }
    }

    private async void UpdateConnectedUsersViewership()
    {
        if (GroupedMessages == null || !_didInitViewership)
        {
            return;
        }

        var connectedUsers = new List<ChatRoomParticipantSdo>();
        // Snapshot taken under the lock so later changes to UsersViewStates do not affect the
        // loop.
        lock (usersViewStatesLock)
        {
            connectedUsers = UsersViewStates.Where(u => u.IsConnected).ToList();
        }

        foreach (var user in connectedUsers)
        {
            // Users are handled one after another, and the cache is saved once after all of them.
            await ChangeUserViewerShip(user);
        }

        await SaveMessagesInCache();
    }
}

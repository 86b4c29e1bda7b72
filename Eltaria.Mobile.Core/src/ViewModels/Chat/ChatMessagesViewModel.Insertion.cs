/*
 * Adds one chat message view model to the date-sectioned GroupedMessages collection, and
 * separately reconciles participants' view states against the loaded messages. AddMessage skips
 * duplicates, places the message in an existing section or a new one, renumbers sections and can
 * save to cache. Android gets per-item notifications and may scroll to the bottom; other platforms
 * get a whole-collection property change. InitViewership snapshots UsersViewStates under a lock
 * and calls ChangeUserViewerShip for each participant whose viewed state cannot be confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat;
public partial class ChatMessagesViewModel :
    BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
{
    private async Task AddMessage(ChatDialogMessageViewModel messageViewModel, bool shouldSave)
    {
        // The matching rules live in MessageInsertion, which needs both the incoming message and
        // this view model.
        var insertion = new MessageInsertion();
        insertion.messageViewModel = messageViewModel;
        insertion.ViewModel = this;

        try
        {
            // A message that matches one already present is dropped, so repeated deliveries insert
            // nothing and save nothing.
            if (GroupedMessages.SelectMany((ChatDialogGroupedMessagesViewModel d) => { return d.Messages; }).ToList().FirstOrDefault(insertion.MatchesExistingMessage) != null)
            {
                return;
            }

            ChatDialogGroupedMessagesViewModel group = GroupedMessages.Safe().FirstOrDefault(insertion.MatchesGroup);
            if (group != null)
            {
                int sectionIndex = GroupedMessages.IndexOf(group);
                messageViewModel.SectionIndex = group.SectionIndex;
                ChatDialogMessageViewModel nextMessage = group.Messages.Safe().FirstOrDefault(insertion.MatchesMessageInGroup);
                // Row 0 is the IsLastMessage slot. Example: a following message at index 3 gives
                // row 2, one at index 0 stays 0. With no match, a message older than the group's
                // final entry is appended at Count; otherwise it takes row 0.
                int rowIndex = 0;
                if (nextMessage != null)
                {
                    rowIndex = group.Messages.IndexOf(nextMessage);
                    rowIndex = rowIndex - 1 >= 0 ? rowIndex - 1 : 0;
                }
                else if (messageViewModel.CreatedAt < group.Messages.LastOrDefault()?.CreatedAt)
                {
                    rowIndex = group.Messages.Count;
                }

                messageViewModel.RowIndex = rowIndex;
                // Only one message should carry IsLastMessage, so the previous holder is cleared
                // first.
                if (rowIndex == 0)
                {
                    ResetLastMessage();
                    messageViewModel.IsLastMessage = true;
                }

                GroupedMessages.ElementAt(sectionIndex)?.Messages?.Insert(rowIndex, messageViewModel);
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    GroupedMessages.RaiseItemAdded(sectionIndex, messageViewModel);
                    // The list scrolls to the bottom only for a new last message sent by the
                    // current user, or while SignalR messages are still loading.
                    if (rowIndex == 0 && ((messageViewModel.CreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id) || !SignalrMessagesLoaded))
                    {
                        EltariaMvxMessenger.Instance.Publish(new ScrollToBottomMessage(this));
                    }
                }
                else
                {
                    await RaisePropertyChanged(() => GroupedMessages);
                }
            }
            else
            {
                // A new section always starts with this message as its last one, so the flag is
                // cleared everywhere first.
                ResetLastMessage();
                ChatDialogGroupedMessagesViewModel nextGroup = GroupedMessages.Safe().FirstOrDefault(insertion.MatchesOtherGroup);
                // Same placement rule as rows, on local calendar dates: a section following at
                // index 2 gives 1; if none follows, a date older than the final section's date
                // appends at Count.
                int sectionIndex = 0;
                if (nextGroup != null)
                {
                    sectionIndex = GroupedMessages.IndexOf(nextGroup);
                    sectionIndex = sectionIndex - 1 >= 0 ? sectionIndex - 1 : 0;
                }
                else if (messageViewModel.CreatedAt.ToLocalTime().Date < GroupedMessages.LastOrDefault()?.Date.Date)
                {
                    sectionIndex = GroupedMessages.Count;
                }

                messageViewModel.SectionIndex = sectionIndex;
                messageViewModel.RowIndex = 0;
                messageViewModel.IsLastMessage = true;
                var newGroup = new ChatDialogGroupedMessagesViewModel()
                {
                    SectionIndex = sectionIndex
                };
                newGroup.Date = messageViewModel.CreatedAt.ToLocalTime().Date;
                newGroup.Messages = new SocObservableCollection<ChatDialogMessageViewModel>(new List<ChatDialogMessageViewModel> { messageViewModel });
                if (GroupedMessages == null)
                {
                    GroupedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>();
                }

                // The Contains check keeps an equal section from being inserted twice.
                if (!GroupedMessages.Contains(newGroup))
                {
                    GroupedMessages.Insert(sectionIndex, newGroup);
                }

                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    // Assigning the property to itself goes through its setter again after the
                    // insert.
                    GroupedMessages = GroupedMessages;
                }
                else
                {
                    await RaisePropertyChanged(() => GroupedMessages);
                }

                // A new section may be the first one, so the empty-room state is raised again.
                await RaisePropertyChanged(() => IsEmptyRoom);
            }

            // Inserting shifts positions, so section indexes are renumbered on both paths.
            ResetSectionIndexes();
            if (shouldSave)
            {
                await SaveMessagesInCache(false);
            }
        }
        catch (Exception ex)
        {
            // Failures are logged and not rethrown, so callers never see them.
            AppLogger.Instance.TrackException(ex);
        }
    }

    private async Task InitViewership(bool forceRefresh)
    {
        List<ChatRoomParticipantSdo> participants = new List<ChatRoomParticipantSdo>();

        try
        {
            lock (usersViewStatesLock)
            {
                // Nothing happens without participants or messages, and after the first run it
                // repeats only when forceRefresh is set.
                if (UsersViewStates == null || !UsersViewStates.Any() || GroupedMessages == null || (_didInitViewership && !forceRefresh))
                {
                    return;
                }

                // The flag is set under the lock before the slow work, so a parallel call without
                // forceRefresh returns early.
                _didInitViewership = true;
                participants = UsersViewStates.ToList();
            }

            foreach (ChatRoomParticipantSdo participant in participants)
            {
                var viewership = new ParticipantViewership();
                viewership.user = participant;

                List<ChatDialogMessageViewModel> messages;
                lock (viewedByUsersLock)
                {
                    messages = GroupedMessages.ToList().SelectMany((ChatDialogGroupedMessagesViewModel g) => { return g.Messages; }).Where(viewership.MatchesMessage)
                        .ToList();
                }

                // A participant matching zero or several messages is updated with false.
                if (messages == null || messages.Count() != 1)
                {
                    await ChangeUserViewerShip(viewership.user, false);
                    continue;
                }

                ChatDialogMessageViewModel message = messages.FirstOrDefault();
                ChatViewerViewModel viewer;
                lock (viewedByUsersLock)
                {
                    viewer = message?.ViewedByUsersList?.FirstOrDefault(viewership.MatchesViewer);
                }

                if (viewer != null)
                {
                    // A participant is skipped only when the viewer's leave date equals their
                    // local LastLeaveDate and they are offline; otherwise they are updated with
                    // false.
                    if (viewer.UserLastLeaveDate == viewership.user.LastLeaveDate?.ToLocalTime() && !viewership.user.IsConnected)
                    {
                        continue;
                    }
                }

                await ChangeUserViewerShip(viewership.user, false);
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }
}

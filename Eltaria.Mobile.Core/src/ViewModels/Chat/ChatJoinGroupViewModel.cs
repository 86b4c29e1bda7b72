/*
 * Lists the discussion groups the user can join, fifty per page, through the chat service, and
 * appends further pages as the list scrolls. Initialize builds the request that both loaders
 * share. The first load replaces Groups and the paging info; next-page loads set only the
 * request's page and append. Joining a group marks its row and opens the conversation screen,
 * which is told it was opened from here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

/// <summary>
/// Every discussion group the user may join, page by page. The chat list shows only a few of them
/// with a "read more" link that opens this screen; opening a group joins it.
/// </summary>
public class ChatJoinGroupViewModel : BaseViewModel
{
    /// <summary>
    /// Null until the first successful load; if the first load fails, it stays null.
    /// </summary>
    private SocObservableCollection<ChatDialogViewModel> _groups;
    private GetRoomsRequest _currentRequest;
    private PagingItemSdo _pagingInfos;
    private bool _isLoadingNext;

    public SocObservableCollection<ChatDialogViewModel> Groups
    {
        get => _groups;
        set => SetProperty(ref _groups, value);
    }

    public bool IsLoadingNext
    {
        get => _isLoadingNext;
        set => SetProperty(ref _isLoadingNext, value);
    }

    /// <summary>
    /// Each read builds a new command instance.
    /// </summary>
    public IMvxAsyncCommand<ChatDialogViewModel> JoinGroupCommand => new MvxAsyncCommand<ChatDialogViewModel>(DoJoinGroup);
    public IMvxAsyncCommand LoadNextGroupsCommand => new MvxAsyncCommand(DoLoadNextGroups);

    public override Task Initialize()
    {
        // Must run before LoadGroups, which reads this request.
        _currentRequest = new GetRoomsRequest { Count = 50, Page = 1 };
        return LoadGroups();
    }

    private async Task LoadGroups()
    {
        try
        {
            IsLoading = true;
            var response = await ChatService.Instance.GetAudienceRooms(CancellationToken, _currentRequest, false);
            // Groups and paging are replaced only on success, so a failed response keeps whatever
            // was already shown.
            if (response?.Success == true)
            {
                Groups = response.PaginatedList.Safe().ToChatDialogViewModels().ToSocObservableCollection();
                _pagingInfos = response.PagingInfos;
            }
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

    /// <summary>
    /// Loads the next page, if any, once at a time.
    /// </summary>
    private async Task DoLoadNextGroups()
    {
        // NextPage 0 marks the last page; missing paging info means no load has succeeded yet.
        if (IsLoadingNext || _pagingInfos == null || !_pagingInfos.HasPaging || _pagingInfos.NextPage == 0)
        {
            return;
        }

        try
        {
            IsLoadingNext = true;
            // Only the page changes; the count stays at fifty from Initialize.
            _currentRequest.Page = _pagingInfos.NextPage;
            var response = await ChatService.Instance.GetAudienceRooms(CancellationToken, _currentRequest, false);
            if (response?.Success == true)
            {
                foreach (var group in response.PaginatedList.Safe().ToChatDialogViewModels())
                {
                    Groups.Add(group);
                }
                // Paging is advanced only after a successful page, so after a failure the next
                // call asks for the same page number again.
                _pagingInfos = response.PagingInfos;
            }
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        finally
        {
            IsLoadingNext = false;
        }
    }

    /// <summary>
    /// Opens the group's conversation, which joins it; the group then shows as joined.
    /// </summary>
    private async Task DoJoinGroup(ChatDialogViewModel group)
    {
        // Rows without an identifier cannot be opened and are ignored.
        if (group == null || group.Id == Guid.Empty)
        {
            return;
        }

        try
        {
            // Set before navigating so the row already shows as joined when the user comes back;
            // it stays set even if navigation throws.
            group.HasAlreadyJoined = true;
            // typeof(ChatJoinGroupViewModel) tells the conversation screen where it was opened
            // from; its result is awaited but not used here.
            await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(
                new ChatMessagesViewModel.Navigation(group.ConversationType, group.Name, group.GroupKey, group.Id, group.MediaShortId,
                    group.IsMuted, typeof(ChatJoinGroupViewModel), group.RoomEncryptionType, group.OtherParticipantId));
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }
}

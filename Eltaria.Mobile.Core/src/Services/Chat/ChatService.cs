using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Chat;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.Gif;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Comment;
using Eltaria.DataObject.WebAPI.ApiResponses.Gif;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Services.Chat
{
    /// <summary>
    /// The chat's rooms, members, messages, reactions and files, through the web API, and the
    /// room list and last messages kept in the cache so the chat opens before the API answers.
    /// Real-time traffic goes through SignalRService, which Pause and Resume hold and restart.
    /// </summary>
    public class ChatService : ServiceBase
    {
        private const string RootCacheKey = "Chat";
        private const string RoomsKey = "Rooms";
        private const string AudienceRoomsKey = "AudienceRooms";
        private const string MessagesKey = "Messages";
        private const string ReactionsKey = "Reactions";

        /// <summary>
        /// The cached rooms hold view models whose last message is an interface, so the concrete
        /// types are written with them.
        /// </summary>
        private static readonly JsonSerializerSettings CacheSerializerSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        private static readonly object Instancelock = new object();
        private static ChatService _instance;

        public static ChatService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new ChatService();
                    }

                return _instance;
            }
        }

        #region Rooms

        public Task<GetRoomsResponse> GetPrivateRooms(CancellationToken ct, GetRoomsRequest request)
            => WebApiHttpClient.Instance.GetAsync<GetRoomsResponse>("/Chat/Rooms", ct, request.AsQueryParameters());

        /// <summary>
        /// The discussion groups the user's audiences give access to. With useCache, a cached page
        /// is answered without calling the API; a successful answer is always cached.
        /// </summary>
        public async Task<GetRoomsResponse> GetAudienceRooms(CancellationToken ct, GetRoomsRequest request, bool useCache)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, AudienceRoomsKey,
                request.Page.ToString(), request.Count.ToString(), request.Filter.ToString());

            if (useCache)
            {
                var cached = await CacheService.Instance.GetObjectAsync<GetRoomsResponse>(cacheKey);
                if (cached != null)
                    return cached;
            }

            var response = await WebApiHttpClient.Instance.GetAsync<GetRoomsResponse>("/Chat/Rooms/Audience", ct, request.AsQueryParameters());
            if (response?.Success == true)
                await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour);

            return response;
        }

        /// <summary>
        /// The server may answer with a room that already exists for the same participants.
        /// </summary>
        public Task<ChatShareResponse> CreateRoom(CreateRoomRequest request)
            => WebApiHttpClient.Instance.PostAsync<ChatShareResponse>("/Chat/Rooms", request);

        /// <summary>
        /// Adding users to a private room moves everyone to a new group room, which the response
        /// gives.
        /// </summary>
        public Task<ChatShareResponse> AddUsersToRoom(Guid roomId, JoinRoomRequest request)
            => WebApiHttpClient.Instance.PostAsync<ChatShareResponse>($"/Chat/Rooms/{roomId}/Users", request);

        public Task<ControllerResponsePcl> RemoveUserFromRoom(Guid roomId, Guid userId)
            => WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Users/{userId}");

        public Task<ControllerResponsePcl> LeaveRoom(Guid roomId)
            => WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Users/Me");

        public Task<ControllerResponsePcl> AddRoomAdmin(CancellationToken ct, Guid roomId, Guid userId)
            => WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Admins/{userId}");

        public Task<ControllerResponsePcl> RemoveRoomAdmin(Guid roomId, Guid userId)
            => WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Admins/{userId}");

        public Task<ControllerResponsePcl> UpdateRoomName(Guid roomId, UpdateRoomNameRequest request)
            => WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Name", request);

        /// <summary>
        /// A null media id removes the room's picture.
        /// </summary>
        public Task<ControllerResponsePcl> UpdateRoomPicture(Guid roomId, UpdateRoomPictureRequest request)
            => WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Picture", request);

        /// <summary>
        /// Switches the room's notifications off, or back on when they were off.
        /// </summary>
        public Task<ControllerResponsePcl> MuteRoom(Guid roomId)
            => WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>($"/Chat/Rooms/{roomId}/Mute");

        /// <summary>
        /// A weight of -1 unpins the room; 0 and above pin it, the pinned rooms being ordered by
        /// weight. A failure is logged and answered false.
        /// </summary>
        public async Task<bool> PinAndOrderRooms(CancellationToken ct, Guid roomId, int pinWeight)
        {
            try
            {
                var response = await WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>(
                    $"/Chat/Rooms/{roomId}/Pin", new ChatReorderRequest { PinWeight = pinWeight });
                return response?.Success == true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }

        public Task<GetRoomMessageUnreadCountResponse> GetRoomMessageUnreadCount()
            => WebApiHttpClient.Instance.GetAsync<GetRoomMessageUnreadCountResponse>("/Chat/Rooms/Unread");

        public Task<GetParticipantsListResponse> GetParticipantsList(CancellationToken ct, Guid roomId,
            GetParticipantsListRequest request, bool forceRefresh)
            => WebApiHttpClient.Instance.GetAsync<GetParticipantsListResponse>($"/Chat/Rooms/{roomId}/Participants", ct,
                request.AsQueryParameters(),
                forceRefresh ? new Dictionary<string, string> { { "Cache-Control", "no-cache" } } : null);

        /// <summary>
        /// Sends a message to the given users, in the room they share with the user or in a new one.
        /// </summary>
        public Task<ChatShareResponse> Share(ChatShareRequest request)
            => WebApiHttpClient.Instance.PostAsync<ChatShareResponse>("/Chat/Share", request);

        #endregion

        #region Messages

        public Task<GetRoomMessagesResponse> GetRoomMessages(CancellationToken ct, Guid roomId, GetRoomMessagesRequest request)
            => WebApiHttpClient.Instance.GetAsync<GetRoomMessagesResponse>($"/Chat/Rooms/{roomId}/Messages", ct, request.AsQueryParameters());

        public Task<GetMessageRecipientsResponse> GetMessageRecipients(CancellationToken ct, Guid roomId, Guid messageId)
            => WebApiHttpClient.Instance.GetAsync<GetMessageRecipientsResponse>($"/Chat/Rooms/{roomId}/Messages/{messageId}/Recipients", ct);

        /// <summary>
        /// Reactions are cached by message until ClearReactionsCache is told that one changed.
        /// </summary>
        public async Task<IEnumerable<GroupedChatMessageReactionsWithUsersSdo>> GetReactions(CancellationToken ct, GetReactionsRequest request, bool forceRefresh = false)
        {
            var cacheKey = ReactionsCacheKey(request.Group, request.GroupId, request.MessageId);
            if (!forceRefresh)
            {
                var cached = await CacheService.Instance.GetObjectAsync<List<GroupedChatMessageReactionsWithUsersSdo>>(cacheKey);
                if (cached != null)
                    return cached;
            }

            var reactions = await WebApiHttpClient.Instance.GetAsync<List<GroupedChatMessageReactionsWithUsersSdo>>(
                $"/Chat/Rooms/{request.GroupId}/Messages/{request.MessageId}/Reactions", ct);
            if (reactions != null)
                await CacheService.Instance.StoreObjectAsync(reactions, cacheKey, CacheDurationInMn.Hour);

            return reactions;
        }

        public Task ClearReactionsCache(PushGroupKeySdo roomKey, Guid roomId, Guid messageId)
            => CacheService.Instance.ClearCacheAsync(ReactionsCacheKey(roomKey, roomId, messageId));

        /// <summary>
        /// Chat files are kept private; the address to download one is asked for each time.
        /// </summary>
        public Task<GetDocumentDownloadUrlResponse> GetDocumentDownloadUrl(CancellationToken ct, string fileId, bool isChatFile)
            => WebApiHttpClient.Instance.GetAsync<GetDocumentDownloadUrlResponse>(
                isChatFile ? $"/Chat/Files/{fileId}/DownloadUrl" : $"/Files/{fileId}/DownloadUrl", ct);

        public Task<GifSearchResponsePcl> SearchForGifs(CancellationToken ct, GifSearchRequestPcl request)
            => WebApiHttpClient.Instance.GetAsync<GifSearchResponsePcl>("/Chat/Gifs", ct,
                new Dictionary<string, string> { { "term", request.Term } });

        /// <summary>
        /// Builds the line shown for a system message, e.g. "Ann Lee left this group". The user
        /// it is about comes from the message's metadata; "by" texts name whoever did it.
        /// </summary>
        public string GetSystemMessageText(ChatSystemMessagePayloadSdo systemMessage)
        {
            var metadata = systemMessage.Metadata ?? new Dictionary<string, object>();
            var user = FullName(metadata, ChatSystemMessagePayloadSdo.UserFirstnameKey, ChatSystemMessagePayloadSdo.UserLastnameKey);
            var by = FullName(metadata, "ByUserFirstname", "ByUserLastname");
            var isMe = systemMessage.Metadata != null && systemMessage.GetUserId() == EltariaApp.Instance.CurrentUserProfile?.User?.Id;

            switch (systemMessage.GetSystemMessageType())
            {
                case ChatSystemMessageType.RoomCreated:
                    return string.Format(ChatStrings.TxtRoomCreatedByLabel, Value(metadata, "RoomName"), user);
                case ChatSystemMessageType.UserInvitedBy:
                    return string.Format(ChatStrings.TxtUserInvitedByLabel, user, by);
                case ChatSystemMessageType.UserKickedBy:
                    return string.Format(ChatStrings.TxtUserKickedByLabel, user, by);
                case ChatSystemMessageType.UserJoinedRoom:
                    return string.Format(ChatStrings.TxtUserJoinedRoomLabel, user);
                case ChatSystemMessageType.UserLeftRoom:
                    return string.Format(ChatStrings.TxtUserLeftRoomLabel, user);
                case ChatSystemMessageType.RoomNameChanged:
                    return string.Format(ChatStrings.TxtRoomRenamedByLabel, Value(metadata, "RoomName"), user);
                case ChatSystemMessageType.RoomPictureChanged:
                    return string.Format(ChatStrings.TxtRoomPictureChangedLabel, user);
                case ChatSystemMessageType.EncryptedUserInvited:
                    return isMe
                        ? string.Format(ChatStrings.TxtEncryptedSomeoneInvitedYouLabel, by)
                        : string.Format(ChatStrings.TxtEncryptedYouInvitedSomeoneLabel, user);
                case ChatSystemMessageType.EncryptedUserJoined:
                    return isMe
                        ? ChatStrings.TxtEncryptedYouJoinedLabel
                        : string.Format(ChatStrings.TxtEncryptedSomeoneJoinedLabel, user);
                case ChatSystemMessageType.HistoryRemoved:
                    return ChatStrings.TxtHistoryRemovedLabel;
                case ChatSystemMessageType.AdminAdded:
                    return string.Format(ChatStrings.TxtAdminAddedLabel, user);
                case ChatSystemMessageType.AdminRemoved:
                    return string.Format(ChatStrings.TxtAdminRemovedLabel, user);
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Cache

        /// <summary>
        /// The rooms as last shown, so the list appears at once the next time. Failures are logged.
        /// </summary>
        public async Task SaveRoomsInCache(IEnumerable<ChatDialogViewModel> rooms)
        {
            try
            {
                var json = JsonConvert.SerializeObject(rooms.Safe().ToList(), CacheSerializerSettings);
                await CacheService.Instance.StoreObjectAsync(json, CacheService.Instance.ComputeCacheKey(RootCacheKey, RoomsKey), CacheDurationInMn.None);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Empty when nothing was saved or the saved rooms cannot be read.
        /// </summary>
        public async Task<SocObservableCollection<ChatDialogViewModel>> GetRoomsFromCache()
        {
            try
            {
                var json = await CacheService.Instance.GetObjectAsync<string>(CacheService.Instance.ComputeCacheKey(RootCacheKey, RoomsKey));
                if (!string.IsNullOrEmpty(json))
                    return new SocObservableCollection<ChatDialogViewModel>(
                        JsonConvert.DeserializeObject<List<ChatDialogViewModel>>(json, CacheSerializerSettings));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return new SocObservableCollection<ChatDialogViewModel>();
        }

        public async Task SaveLastMessages(SectionedObservableCollection<ChatDialogGroupedMessagesViewModel> messages, Guid roomId)
        {
            try
            {
                var json = JsonConvert.SerializeObject(messages.Safe().ToList(), CacheSerializerSettings);
                await CacheService.Instance.StoreObjectAsync(json, CacheService.Instance.ComputeCacheKey(RootCacheKey, MessagesKey, roomId.ToString()), CacheDurationInMn.None);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Clears the saved rooms and every room's saved messages.
        /// </summary>
        public Task<bool> ClearMessagesCache()
            => CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey });

        #endregion

        #region Connection

        public Task Pause() => SignalRService.Instance.Pause();

        public Task Resume() => SignalRService.Instance.Resume();

        #endregion

        private static string ReactionsCacheKey(PushGroupKeySdo roomKey, Guid roomId, Guid messageId)
            => CacheService.Instance.ComputeCacheKey(RootCacheKey, ReactionsKey, roomKey.ToString(), roomId.ToString(), messageId.ToString());

        private static string Value(IDictionary<string, object> metadata, string key)
            => metadata.TryGetValue(key, out var value) ? value?.ToString() : string.Empty;

        private static string FullName(IDictionary<string, object> metadata, string firstnameKey, string lastnameKey)
            => $"{Value(metadata, firstnameKey)} {Value(metadata, lastnameKey)}".Trim();
    }
}

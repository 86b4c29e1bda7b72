/*
 * Keeps a single SignalR hub connection for the app and does three jobs over it. It sends chat,
 * typing, reaction and join/leave requests as hub invocations. It routes each incoming
 * "receiveMessage" push to a handler chosen by its push key. It also wraps Signal Protocol
 * encryption for chat: pre-key bundles are uploaded and fetched over the web API, and decrypted
 * text is cached by message id. Joined posts, rooms and challenges are tracked in lists, and
 * leaves that could not be sent are queued. Every (re)start of the connection runs
 * ConnectionReconnected, which replays the pending leaves and then the joins. Most send methods
 * first call EnsureConnectionIsStarted, which can build the connection only once an authentication
 * bearer exists.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using libsignal;
using libsignal.exceptions;
using libsignal.state;
using MvvmCross.Plugin.Messenger;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SignalProtocol;
using Eltaria.Mobile.Core.Services.SignalR.Extensions;
using Eltaria.Mobile.Core.Services.SignalR.Handlers;
using Eltaria.Mobile.Core.Services.SignalR.Models;
using Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption;
using Eltaria.Signal.Common;
using Eltaria.Signal.Common.Extensions;
using Eltaria.Signal.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.SignalR
{
    public class SignalRService : IServer
    {
        /// <summary>
        /// Number of pre-key bundles passed to the signal service's Initialize.
        /// InitializeSignalProtocol uses it, and so does JoinRoom before joining any room whose
        /// encryption type is not the default.
        /// </summary>
        private const int NumberOfPreKeyBundleToStartWith = 100;

        /// <summary>
        /// Lock object for the double-checked creation of _instance in both Instance and
        /// Initialize.
        /// </summary>
        private static readonly object Instancelock = new object();

        /// <summary>
        /// True while SendMessage has requests in flight. It is recomputed from _chatRequestsToSend
        /// at the end of each send, so overlapping sends keep it true until the last one finishes.
        /// </summary>
        public bool IsSendingChatMessage = false;

        #region ---------- Properties ----------

        /// <summary>
        /// Created lazily by EnsureConnectionInitialized and then reused for every start and stop.
        /// It stays null while no authentication bearer is available, so callers test it before
        /// use.
        /// </summary>
        private HubConnection _connection;
        /// <summary>
        /// When null or whitespace, PusherUrl falls back to the configured hub URL.
        /// </summary>
        private string _pusherUrl;
        /// <summary>
        /// Set by Pause and cleared by Resume. While it is set, ConnectionClosed does not restart
        /// the connection.
        /// </summary>
        private bool _isPaused = false;
        /// <summary>
        /// Recorded on every ConnectImpl call. It is read once, when the handler map is first
        /// built, and passed to the NbUserInGroup handler.
        /// </summary>
        private bool _isIosExtension = false;
        /// <summary>
        /// Guards ConnectionReconnected so only one replay of leaves and joins runs at a time. A
        /// reconnect that arrives during a replay is skipped.
        /// </summary>
        private bool _isRetrying = false;
        /// <summary>
        /// Set before a deliberate StopAsync (DisconnectImpl, ForceDeconnect) so ConnectionClosed
        /// does not restart. It is cleared before each start.
        /// </summary>
        private bool _isStopped = false;
        /// <summary>
        /// Built in the constructor over _signalProtocolStorage, with this instance supplied as its
        /// IServer.
        /// </summary>
        private SignalService _signalService;
        private SignalProtocolStorage _signalProtocolStorage;
        /// <summary>
        /// Holds the messenger subscription that routes SignalRConnectOrder messages to
        /// DistributeOrderMessage.
        /// </summary>
        private MvxSubscriptionToken _connectSubscriptionToken;
        /// <summary>
        /// Maps push keys to handlers. It is null until the first incoming message, when
        /// EnsureInitializeHandlers fills it.
        /// </summary>
        private IDictionary<PushReceivingKeySdo, SignalRMessageHandler> _handlers;
        /// <summary>
        /// Posts the app wants to be in. RetryJoinPosts re-sends these after every (re)connect.
        /// </summary>
        private List<SignalRPostInfos> _joinedPostInfos;
        /// <summary>
        /// Posts whose LeavePost invocation failed or could not be sent. RetryLeavePosts resends
        /// them on the next (re)connect.
        /// </summary>
        private List<SignalRPostInfos> _leftPostInfos;
        /// <summary>
        /// Rooms currently wanted, with group key and encryption type kept so they can be rejoined
        /// or left again later.
        /// </summary>
        private List<SignalRRoomInfos> _joinedRoomInfos;
        /// <summary>
        /// Rooms whose leave could not be sent. They are replayed by RetryLeaveRooms.
        /// </summary>
        private List<SignalRRoomInfos> _leftRoomInfos;
        /// <summary>
        /// Challenges joined so far. CleanRooms never clears this list, so challenges are rejoined
        /// after every reconnect, including one that follows Disconnect.
        /// </summary>
        private List<SignalRChallengeInfos> _joinedChallengesInfos;
        /// <summary>
        /// Requests currently inside SendMessage. Used only to derive IsSendingChatMessage.
        /// </summary>
        private List<SendChatMessageRequestSdo> _chatRequestsToSend;
        private static SignalRService _instance;
        #endregion

        #region ---------- IServer ----------
        /// <summary>
        /// Sends the hub join only when TryJoinChallenge records a new id. A second call for the
        /// same challenge does nothing.
        /// </summary>
        public async Task JoinChallenge(Guid challengeId)
        {
            if (TryJoinChallenge(challengeId))
                await JoinChallengeImpl(challengeId);
        }
        /// <summary>
        /// Each entry is removed first so that JoinChallenge sees it as new, adds it back, and
        /// sends the join again. The loop iterates over a ToList snapshot because the list is
        /// changed inside it.
        /// </summary>
        private async Task RetryJoinChallenge()
        {
            if (_joinedChallengesInfos.Safe().Count > 0)
            {
                List<Task> tasks = new List<Task>();

                foreach (SignalRChallengeInfos joinedChallenge in _joinedChallengesInfos.ToList())
                {
                    _joinedChallengesInfos.Remove(joinedChallenge);

                    tasks.Add(JoinChallenge(joinedChallenge.ChallengeId));
                }

                await Task.WhenAll(tasks);
            }
        }
        private async Task JoinChallengeImpl(Guid challengeId)
        {
            try
            {
                // A start failure lands in the catch. The challenge stays recorded in
                // _joinedChallengesInfos and is retried on the next reconnect.
                await EnsureConnectionIsStarted();

                // EnsureConnectionIsStarted can leave the connection null (no bearer) or not yet
                // connected. In those cases the join is only recorded, not sent.
                if (_connection != null && _connection.State == HubConnectionState.Connected)
                    await _connection?.SendAsync("JoinChallenge", challengeId);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        /// <summary>
        /// Returns true only when the id was not yet tracked and has now been added. It returns
        /// false for a duplicate or when the lookup throws.
        /// </summary>
        private bool TryJoinChallenge(Guid challengeId)
        {
            try
            {
                SignalRChallengeInfos joinedChallenge = _joinedChallengesInfos.FirstOrDefault(c => c.ChallengeId == challengeId);
                if (joinedChallenge == null)
                {
                    _joinedChallengesInfos.Add(new SignalRChallengeInfos(challengeId));
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            return false;
        }
        public Task ClearEncryptedChat()
        {
            return _signalProtocolStorage.ClearEncryptedChat();
        }
        /// <summary>
        /// Explicit IServer implementation, so it is reached only through the interface, as the
        /// signal service built in the constructor holds this instance as its IServer. It returns
        /// false without sending when the connection is not Connected.
        /// </summary>
        async Task<bool> IServer.SendMessage(SendChatMessageRequestSdo message)
        {
            await EnsureConnectionIsStarted();

            if (_connection.State != HubConnectionState.Connected)
                return false;

            try
            {
                await _connection.SendAsync("SendChatMessage", message);
                return true;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);

                // On InvalidOperationException, the targeted room is left and then joined again.
                // LeaveRoom drops it from _joinedRoomInfos and JoinRoom re-adds it. The method
                // still returns false, so the caller sees this send as failed.
                if (e is InvalidOperationException)
                {
                    SignalRRoomInfos joinedRoom = _joinedRoomInfos.FirstOrDefault(r => r.RoomId == message.TargetedGroupId);
                    if (joinedRoom != null)
                    {
                        await LeaveRoom(joinedRoom.GroupKey, joinedRoom.RoomId, joinedRoom.EncryptionType);
                        await JoinRoom(joinedRoom.GroupKey, joinedRoom.RoomId, joinedRoom.EncryptionType);
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Public send path. It passes the request and userId to the signal service, then caches
        /// the plaintext and metadata under the request's AcknowledgmentId. It returns false when
        /// any step throws; the exception is logged and not rethrown.
        /// </summary>
        public async Task<bool> SendMessage(SendChatMessageRequestSdo messageRequest, Guid userId, bool fromExtension = false)
        {
            try
            {
                IsSendingChatMessage = true;

                // Normalised here so the value captured below and sent to the signal service is
                // the same value.
                messageRequest.Message = messageRequest.Message.ValueOrEmpty();

                var message = messageRequest.Message;
                var metadata = messageRequest.Metadata;

                // Added before the await so IsSendingChatMessage covers the whole send. It is
                // removed on both the success and the failure path.
                _chatRequestsToSend.Add(messageRequest);

                await _signalService.SendMessage(userId, messageRequest);

                // Sends coming from the iOS extension skip the local plaintext cache. Only in-app
                // sends store it.
                if (!fromExtension)
                {
                    if (message.IsNotNull())
                        SignalProtocolService.Instance.SaveDecryptedMessage(messageRequest.AcknowledgmentId, message);

                    // Metadata is cached only when it has at least one entry. An empty dictionary
                    // is not stored.
                    if (metadata != null && metadata.Any())
                        SignalProtocolService.Instance.SaveDecryptedMetadata(messageRequest.AcknowledgmentId, metadata);
                }

                if (_chatRequestsToSend?.Contains(messageRequest) == true)
                    _chatRequestsToSend.Remove(messageRequest);

                // Example: sends A and B overlap and A finishes first. B is still in the list, so
                // the flag stays true; when B finishes the list is empty and the flag becomes
                // false.
                IsSendingChatMessage = _chatRequestsToSend?.Any() == true;
                return true;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);

                if (_chatRequestsToSend?.Contains(messageRequest) == true)
                    _chatRequestsToSend.Remove(messageRequest);

                IsSendingChatMessage = _chatRequestsToSend?.Any() == true;
                return false;
            }
        }
        /// <summary>
        /// Sends an IsTyping notice for one room. It returns false when the connection can't be
        /// started or the invocation throws.
        /// </summary>
        public async Task<bool> SendIsTyping(PushGroupKeySdo roomKey, Guid roomId)
        {
            await EnsureConnectionIsStarted();

            if (_connection.State != HubConnectionState.Connected)
                return false;

            var request = new IsTypingChatMessageRequestSdo()
            {
                TargetedGroup = roomKey,
                TargetedGroupId = roomId
            };

            try
            {
                await _connection.SendAsync("IsTyping", request);
                return true;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);

                // Same recovery as in the explicit SendMessage. An InvalidOperationException
                // triggers a leave and rejoin of the room matched by TargetedGroupId, and the
                // method still returns false.
                if (e is InvalidOperationException)
                {
                    SignalRRoomInfos joinedRoom = _joinedRoomInfos.FirstOrDefault(r => r.RoomId == request.TargetedGroupId);
                    if (joinedRoom != null)
                    {
                        await LeaveRoom(joinedRoom.GroupKey, joinedRoom.RoomId, joinedRoom.EncryptionType);
                        await JoinRoom(joinedRoom.GroupKey, joinedRoom.RoomId, joinedRoom.EncryptionType);
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Counterpart of SendIsTyping with the same recovery path. Only the hub method name and
        /// request type differ.
        /// </summary>
        public async Task<bool> SendHasStoppedTyping(PushGroupKeySdo roomKey, Guid roomId)
        {
            await EnsureConnectionIsStarted();

            if (_connection.State != HubConnectionState.Connected)
                return false;

            var request = new HasStoppedTypingChatMessageRequestSdo()
            {
                TargetedGroup = roomKey,
                TargetedGroupId = roomId
            };

            try
            {
                await _connection.SendAsync("HasStoppedTyping", request);
                return true;

            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);

                if (e is InvalidOperationException)
                {
                    SignalRRoomInfos joinedRoom = _joinedRoomInfos.FirstOrDefault(r => r.RoomId == request.TargetedGroupId);
                    if (joinedRoom != null)
                    {
                        await LeaveRoom(joinedRoom.GroupKey, joinedRoom.RoomId, joinedRoom.EncryptionType);
                        await JoinRoom(joinedRoom.GroupKey, joinedRoom.RoomId, joinedRoom.EncryptionType);
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Best-effort hub invocation. It returns silently when the connection is not Connected,
        /// and exceptions are only logged, so the caller learns nothing about failure.
        /// </summary>
        public async Task DeleteChatMessage(DeleteChatMessageRequestSdo request)
        {
            await EnsureConnectionIsStarted();

            if (_connection.State != HubConnectionState.Connected)
                return;

            try
            {
                await _connection.SendAsync("DeleteChatMessage", request);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        /// <summary>
        /// Same best-effort pattern as DeleteChatMessage: no result, and failures only logged.
        /// </summary>
        public async Task ReactToMessage(ChatMessageReactionRequestSdo request)
        {
            await EnsureConnectionIsStarted();

            if (_connection.State != HubConnectionState.Connected)
                return;

            try
            {
                await _connection.SendAsync("ReactToMessage", request);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        /// <summary>
        /// Same best-effort pattern, invoking the hub's DeleteMessageReaction method.
        /// </summary>
        public async Task DeleteMessageReaction(RemoveChatMessageReactionRequestSdo request)
        {
            await EnsureConnectionIsStarted();

            if (_connection.State != HubConnectionState.Connected)
                return;

            try
            {
                await _connection.SendAsync("DeleteMessageReaction", request);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        /// <summary>
        /// Looks in the cache first, under a key built from "Chat", this method's name and the room
        /// id. On a miss it fetches chat/rooms/{roomId} and caches a successful response for the
        /// CacheDurationInMn.Hour duration. Any exception is logged and the method returns null.
        /// </summary>
        public async Task<ChatRoomConversationInfosSdo> GetRoomConversationInfos(Guid roomId)
        {
            try
            {
                var cacheKey = CacheService.Instance.ComputeCacheKey("Chat", nameof(GetRoomConversationInfos), roomId.ToString());
                var roomDetail = await CacheService.Instance.GetObjectAsync<ChatRoomDetailSdo>(cacheKey, nameof(GetRoomConversationInfos)).ConfigureAwait(false);
                if (roomDetail == null)
                {
                    GetRoomDetailResponse response = await WebApiHttpClient.Instance.GetAsync<GetRoomDetailResponse>($"chat/rooms/{roomId}");
                    if (response != null && response.Success)
                    {
                        roomDetail = response.RoomDetail;
                        await CacheService.Instance.StoreObjectAsync(roomDetail, cacheKey, CacheDurationInMn.Hour, nameof(GetRoomConversationInfos)).ConfigureAwait(false);
                    }
                }
                return roomDetail.ConversationInfos;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);

                return null;
            }
        }
        #endregion

        #region Signal Protocol Services

        /// <summary>
        /// Maps each bundle to its SDO form and posts them all in one request. The result is false
        /// when the call throws or the response is not a success.
        /// </summary>
        public async Task<bool> UploadPreKeyBundles(List<PreKeyBundle> preKeyBundles)
        {
            try
            {
                var request = new PreKeyBundleRequest()
                {
                    Bundles = preKeyBundles.Select(pkb => pkb.ToSdo()).ToList()
                };

                var response = await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>("/e2ee/preKeyBundles", request);

                return response.IsSuccess();
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        /// <summary>
        /// Fetches the bundle by the address Name only; the device id is not sent. Any failure,
        /// including a missing bundle in the response, is logged and yields null.
        /// </summary>
        public async Task<PreKeyBundle> GetPreKeyBundle(SignalProtocolAddress address)
        {
            try
            {
                var response = await WebApiHttpClient.Instance.GetAsync<PreKeyBundleResponse>($"e2ee/preKeyBundles/{address.Name}");

                return response.Bundle.FromSdo();
            }
            catch(Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return null;
            }
        }

        /// <summary>
        /// Returns the cached plaintext for the message id when present. Otherwise it decrypts
        /// through the signal service and caches any non-null result.
        /// </summary>
        public async Task<string> Decrypt(ChatMessagePayloadSdo message)
        {
            string decryptedMessage = SignalProtocolService.Instance.GetDecryptedMessage(message.Id);

            if (decryptedMessage.IsNull())
            {
                try
                {
                    decryptedMessage = await _signalService.Decrypt(message);
                }
                catch (UntrustedIdentityException e)
                {
                    AppLogger.Instance.TrackException(e);

                    _signalProtocolStorage.DeleteSession(new SignalProtocolAddress(message.CreatorId.ToString(), 1));
                    _signalProtocolStorage.RemoveIdentity(message.CreatorId);
                    decryptedMessage = await _signalService.Decrypt(message);
                }

                if (decryptedMessage.IsNotNull())
                    SignalProtocolService.Instance.SaveDecryptedMessage(message.Id, decryptedMessage);
            }

            return decryptedMessage;
        }

        /// <summary>
        /// Mirrors Decrypt for metadata. The cache is checked first by message id, the same single
        /// untrusted-identity retry applies, and only a non-empty result is cached.
        /// </summary>
        public async Task<Dictionary<string, object>> DecryptMetadata(ChatMessagePayloadSdo message)
        {
            Dictionary<string, object> decryptedMetadata = SignalProtocolService.Instance.GetDecryptedMetadata(message.Id);

            if (decryptedMetadata == null)
            {
                try
                {
                    decryptedMetadata = await _signalService.DecryptMetadata(message);
                }
                catch (UntrustedIdentityException e)
                {
                    AppLogger.Instance.TrackException(e);

                    _signalProtocolStorage.DeleteSession(new SignalProtocolAddress(message.CreatorId.ToString(), 1));
                    _signalProtocolStorage.RemoveIdentity(message.CreatorId);
                    decryptedMetadata = await _signalService.DecryptMetadata(message);
                }

                if (decryptedMetadata != null && decryptedMetadata.Any())
                    SignalProtocolService.Instance.SaveDecryptedMetadata(message.Id, decryptedMetadata);
            }

            return decryptedMetadata;
        }

        #endregion

        #region Connect & Disconnect & Reconnect

        /// <summary>
        /// Prefers _pusherUrl when it holds text, else the configured hub URL. It is read once,
        /// when the connection is built.
        /// </summary>
        private string PusherUrl
        {
            get
            {
                if (!_pusherUrl.IsNullOrWhiteSpace())
                    return _pusherUrl;

                return GlobalConfiguration.SignalREltariaHubUrl;
            }
        }

        /// <summary>
        /// async void because it is the messenger callback. Every exception is caught here, since
        /// none could reach a caller. A null order and order types other than Connect and
        /// Disconnect are ignored.
        /// </summary>
        private async void DistributeOrderMessage(SignalRConnectOrder order)
        {
            if (order == null)
            {
                return;
            }

            try
            {
                switch (order.OrderType)
                {
                    case SignalRConnectOrderType.Connect:
                        await Connect(order.FromIosExtension).ConfigureAwait(false);
                        break;

                    case SignalRConnectOrderType.Disconnect:
                        await Disconnect().ConfigureAwait(false);
                        break;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        public Task Connect(bool isIosExtension = false)
        {
            return ConnectImpl(isIosExtension);
        }

        /// <summary>
        /// The extension flag is stored before any check. Outside the extension, a signed-in user
        /// profile is required, while the extension connects without one.
        /// </summary>
        private async Task ConnectImpl(bool isIosExtension = false)
        {
            _isIosExtension = isIosExtension;
            if (!isIosExtension && (EltariaApp.Instance.CurrentUserProfile == null || EltariaApp.Instance.CurrentUserProfile.User == null))
            {
                return;
            }
            EnsureConnectionInitialized();

            // Returns when no connection could be built (no bearer) or when its state is not
            // Disconnected, e.g. Connecting or Connected. Repeated Connect calls therefore never
            // restart a live connection.
            if (_connection == null || _connection.State != HubConnectionState.Disconnected)
                return;

            _isStopped = false;
            // StartWithRetryAsync is an extension method; an exception it throws propagates to the
            // caller. After a successful start, ConnectionReconnected replays pending leaves and
            // joins, which Connect also relies on for the first connection.
            await _connection.StartWithRetryAsync();
            await ConnectionReconnected(_connection?.ConnectionId);
            AppLogger.Instance.DebugLog("SignalR Connected");
        }

        /// <summary>
        /// Used before every hub invocation. It builds the connection if needed and starts it only
        /// from Disconnected. It does not wait for Connecting or Reconnecting, so every caller
        /// checks State afterwards.
        /// </summary>
        private async Task EnsureConnectionIsStarted()
        {
            if (_connection == null)
                EnsureConnectionInitialized();

            if (_connection != null && _connection.State == HubConnectionState.Disconnected)
            {
                _isStopped = false;
                await _connection.StartWithRetryAsync();
                await ConnectionReconnected(_connection.ConnectionId);
            }
        }

        /// <summary>
        /// Clears the pause flag before connecting. ConnectionClosed can then restart again, and
        /// the joins kept by Pause are replayed through ConnectImpl.
        /// </summary>
        public async Task Resume()
        {
            _isPaused = false;
            await Connect(false);
        }

        /// <summary>
        /// Leaves all posts and rooms, stops, then clears the post and room lists so nothing is
        /// rejoined on the next Connect. Challenges and pending leaves already queued before the
        /// clear are dropped or kept as CleanRooms decides.
        /// </summary>
        public async Task Disconnect()
        {
            await DisconnectImpl();
            CleanRooms();
            AppLogger.Instance.DebugLog("SignalR Disconnected");
        }

        private async Task DisconnectImpl()
        {
            // Does nothing when ResilienceService reports no connectivity. Neither the groups nor
            // the connection are touched in that case.
            if (ResilienceService.Instance.IsConnected)
            {
                if (_connection == null || _connection.State == HubConnectionState.Disconnected)
                    return;

                // Leaves are sent before stopping, while the connection is still up. A leave that
                // fails is queued in the left lists by LeavePostImpl or LeaveRoomImpl.
                await Task.WhenAll(new List<Task>() { DisconnectPosts(), DisconnectRooms() });

                // Set before StopAsync so the Closed event raised by the stop does not trigger an
                // automatic restart.
                _isStopped = true;
                await _connection?.StopAsync();
            }
        }

        /// <summary>
        /// Stops like Disconnect but keeps the joined lists, so Resume restores the same posts and
        /// rooms.
        /// </summary>
        public async Task Pause()
        {
            _isPaused = true;
            await DisconnectImpl();
        }

        /// <summary>
        /// Builds the connection at most once. It stays null while there is no bearer, and later
        /// calls retry the build.
        /// </summary>
        private void EnsureConnectionInitialized()
        {
            if (_connection != null)
                return;

            if (EltariaApiSecurity.Instance.CurrentApiPayload == null || EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer.IsNullOrWhiteSpace())
                return;

            _connection = new HubConnectionBuilder()
                .WithUrl(PusherUrl, options =>
                {
                    // The token comes from a provider callback. The client reads it on each
                    // connection attempt, so a refreshed bearer is picked up on reconnect.
                    options.AccessTokenProvider = GetBearerDelegate;
                    var defaultHeaders = CommonHttpClientBuilder.GetDefaultHeaders(false);
                    foreach (var header in defaultHeaders)
                        options.Headers[header.Key] = header.Value;

                    // Every HTTP call of the connection goes through the handler from
                    // GetSslVerificationHandler, replacing the client's default handler.
                    options.HttpMessageHandlerFactory = handler => CommonHttpClientBuilder.GetSslVerificationHandler();
                })
                .Build();

            _connection.Closed += ConnectionClosed;
            _connection.Reconnected += ConnectionReconnected;
            _connection.Reconnecting += ConnectionReconnecting;
            // The hub pushes "receiveMessage" with a key and a payload. ProcessMessage turns the
            // key into a handler lookup.
            _connection.On<string, string>("receiveMessage", ProcessMessage);
        }

        private Task<string> GetBearerDelegate() => Task.FromResult(EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer);

        /// <summary>
        /// Closed handler. Unless the connection was paused or stopped on purpose, it restarts and
        /// replays membership. Any failure is only logged, so no further restart is attempted until
        /// the next start.
        /// </summary>
        private async Task ConnectionClosed(Exception error)
        {
            if (_isPaused || _isStopped)
            {
                return;
            }

            try
            {
                await _connection.StartWithRetryAsync();
                await ConnectionReconnected(_connection?.ConnectionId);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Replays membership in a fixed order: queued post leaves, post joins, challenge joins,
        /// queued room leaves, room joins. Each leave for a group therefore goes out before its
        /// rejoin. The connectionId argument is not read.
        /// </summary>
        private async Task ConnectionReconnected(string connectionId)
        {
            if (!_isRetrying)
            {
                _isRetrying = true;
                try
                {
                    await RetryLeavePosts();
                    await RetryJoinPosts();
                    await RetryJoinChallenge();
                    await RetryLeaveRooms();
                    await RetryJoinRooms();
                }
                catch (Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                }
                // Reset outside the try so that a failed replay does not block later reconnects.
                _isRetrying = false;
            }
        }

        /// <summary>
        /// Subscribed to Reconnecting but does no work. Membership is restored in
        /// ConnectionReconnected instead.
        /// </summary>
        private Task ConnectionReconnecting(Exception error)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stops immediately, without sending leaves and without clearing any list. _isStopped
        /// keeps ConnectionClosed from restarting, and a later start replays all joins.
        /// </summary>
        public async Task ForceDeconnect()
        {
            try
            {
                if (_connection != null)
                {
                    _isStopped = true;
                    await _connection.StopAsync();
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        #endregion

        /// <summary>
        /// async void because it is the hub callback. The work runs on the main thread, and the
        /// handler's Task is returned so the dispatch awaits it. Keys that don't parse to
        /// PushReceivingKeySdo, or have no handler, are ignored.
        /// </summary>
        private async void ProcessMessage(string key, string payload)
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                PushReceivingKeySdo? type = key.ToEnumSafe<PushReceivingKeySdo>();

                if (type.HasValue)
                {
                    EnsureInitializeHandlers();

                    if (_handlers.TryGetValue(type.Value, out SignalRMessageHandler foundHandler))
                        return foundHandler.Process(payload);
                }

                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Double-checked locking, so concurrent first accesses still create only one instance.
        /// </summary>
        public static SignalRService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SignalRService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Order matters. The lists from InitRooms and the storage must exist before any join or
        /// send. The messenger subscription is made first, and its failure is logged without
        /// aborting construction.
        /// </summary>
        public SignalRService()
        {
            try
            {
                EltariaMvxMessenger.Instance.Subscribe<SignalRConnectOrder>(ref _connectSubscriptionToken, DistributeOrderMessage);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
            InitRooms();
            _signalProtocolStorage = new SignalProtocolStorage();
            // The same SignalProtocolStorage object is passed for all four storage parameters.
            _signalService = new SignalService(_signalProtocolStorage, _signalProtocolStorage, _signalProtocolStorage, _signalProtocolStorage, this);
        }

        /// <summary>
        /// Creates the instance early only on iOS devices. Elsewhere creation waits for the first
        /// Instance access.
        /// </summary>
        public static void Initialize()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SignalRService();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allocates every tracking list. All of them must be non-null before the join, leave and
        /// send methods touch them.
        /// </summary>
        private void InitRooms()
        {
            _joinedPostInfos = new List<SignalRPostInfos>();
            _leftPostInfos = new List<SignalRPostInfos>();
            _joinedRoomInfos = new List<SignalRRoomInfos>();
            _leftRoomInfos = new List<SignalRRoomInfos>();
            _joinedChallengesInfos = new List<SignalRChallengeInfos>();
            _chatRequestsToSend = new List<SendChatMessageRequestSdo>();
        }

        /// <summary>
        /// Clears post and room membership and their pending leaves. Joined challenges and
        /// in-flight chat requests are kept.
        /// </summary>
        private void CleanRooms()
        {
            _joinedPostInfos.Clear();
            _leftPostInfos.Clear();
            _joinedRoomInfos.Clear();
            _leftRoomInfos.Clear();
        }

        /// <summary>
        /// Public entry for preparing the signal service with the standard pre-key count.
        /// </summary>
        public Task InitializeSignalProtocol() =>
            _signalService.Initialize(NumberOfPreKeyBundleToStartWith);

        /// <summary>
        /// Built on the first incoming message, not at construction. The NbUserInGroup handler
        /// therefore captures whatever _isIosExtension holds at that moment. The chat list and chat
        /// message handlers receive this service.
        /// </summary>
        private void EnsureInitializeHandlers()
        {
            if (_handlers == null)
            {
                _handlers = new Dictionary<PushReceivingKeySdo, SignalRMessageHandler>()
                {
                    { PushReceivingKeySdo.CommentDeleted, new SignalRCommentDeletedHandler() },
                    { PushReceivingKeySdo.CommentReceived, new SignalRCommentReceivedHandler() },
                    { PushReceivingKeySdo.LiveStateStepUpdated, new SignalRLiveStateStepUpdatedHandler() },
                    { PushReceivingKeySdo.NbUserInGroup, new SignalRNbUserInGroupReceivedHandler(_isIosExtension) },
                    { PushReceivingKeySdo.UserSummaryUpdated, new SignalRUserSummaryUpdatedHandler() },
                    { PushReceivingKeySdo.ChatMessageListReceived, new SignalRChatMessageListReceivedHandler(this) },
                    { PushReceivingKeySdo.ChatMessageReceived, new SignalRChatMessageReceivedHandler(this) },
                    { PushReceivingKeySdo.ChatMessageConfirmed, new SignalRChatMessageConfirmedHandler() },
                    { PushReceivingKeySdo.ChatMessageDeleted, new SignalRChatMessageDeletedHandler() },
                    { PushReceivingKeySdo.ChatMessageReactionCreated, new SignalRChatMessageReactionCreatedHandler() },
                    { PushReceivingKeySdo.ChatMessageReactionDeleted, new SignalRChatMessageReactionDeletedHandler() },
                    { PushReceivingKeySdo.ChatRoomCreated, new SignalRChatRoomCreatedHandler() },
                    { PushReceivingKeySdo.ChatRoomNameChanged, new SignalRChatRoomNameChangedHandler() },
                    { PushReceivingKeySdo.ChatSystemMessageReceived, new SignalRChatSystemMessageReceivedHandler() },
                    { PushReceivingKeySdo.ChatRoomPictureChanged, new SignalRChatRoomPictureChangedHandler() },
                    { PushReceivingKeySdo.NotificationCounterUpdate, new SignalRNotificationCounterUpdatedHandler() },
                    { PushReceivingKeySdo.ChatRoomConnectedUser, new SignalRChatUserJoinedRoomHandler() },
                    { PushReceivingKeySdo.ChatRoomDisconnectedUser, new SignalRChatUserLeftRoomHandler() },
                    { PushReceivingKeySdo.ChatRoomUsers, new SignalRChatRoomUsersHandler() },
                    { PushReceivingKeySdo.IsTyping, new SignalRIsTypingHandler() },
                    { PushReceivingKeySdo.HasStoppedTyping, new SignalRHasStoppedTypingHandler() },
                    { PushReceivingKeySdo.PostSocIndexed, new SignalRPostSocIndexedHandler() },
                    { PushReceivingKeySdo.InitializeUserRank, new SignalRInitializeUserRankHandler() },
                    { PushReceivingKeySdo.ChallengeBegun, new SignalRChallengeBegunHandler() },
                    { PushReceivingKeySdo.ChallengeEnded, new SignalRChallengeEndedHandler() },
                    { PushReceivingKeySdo.NewChallengeAvailable, new SignalRNewChallengeAvailableHandler() },
                    { PushReceivingKeySdo.ClearEncryptedSession, new SignalRClearEncryptedSessionMessageHandler() },
                    { PushReceivingKeySdo.UserIdentityChanged, new SignalRUserIdentityChangedMessageHandler() },
                    { PushReceivingKeySdo.WorkerVideoShareChanged, new SignalRWorkerVideoShareChangedHandler() }
                };
            }
        }

        #region POST

        /// <summary>
        /// Sends the hub join only when the post was newly recorded. Duplicate joins are no-ops
        /// until LeavePost removes the entry.
        /// </summary>
        public async Task JoinPost(Guid postId)
        {
            if (TryJoinPost(postId))
                await JoinPostImpl(postId);
        }

        /// <summary>
        /// Returns true only when the post id was added now. It returns false for an id already
        /// tracked or when the lookup throws.
        /// </summary>
        private bool TryJoinPost(Guid postId)
        {
            try
            {
                SignalRPostInfos join = _joinedPostInfos.FirstOrDefault(p => p.PostId == postId);
                if (join == null)
                {
                    _joinedPostInfos.Add(new SignalRPostInfos(postId));
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
            return false;
        }

        /// <summary>
        /// Like JoinChallengeImpl, this keeps the post recorded even when the join cannot be sent,
        /// so the next reconnect sends it.
        /// </summary>
        private async Task JoinPostImpl(Guid postId)
        {
            try
            {
                await EnsureConnectionIsStarted();

                if (_connection != null && _connection.State == HubConnectionState.Connected)
                    await _connection?.SendAsync("JoinPost", postId);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Removes each joined post and calls JoinPost, which re-adds and resends it. The loop
        /// iterates over a snapshot because the list changes. An empty list returns early.
        /// </summary>
        private async Task RetryJoinPosts()
        {
            try
            {
                if (_joinedPostInfos.Count() == 0)
                    return;

                List<Task> tasks = new List<Task>();

                foreach (SignalRPostInfos joinPost in _joinedPostInfos.ToList())
                {
                    _joinedPostInfos.Remove(joinPost);

                    tasks.Add(JoinPost(joinPost.PostId));
                }

                await Task.WhenAll(tasks);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Drops the post from the joined list whether or not the leave gets through, so it is
        /// never rejoined on reconnect.
        /// </summary>
        public async Task LeavePost(Guid postId)
        {
            try
            {
                SignalRPostInfos leftPost = _joinedPostInfos.FirstOrDefault(p => p.PostId == postId);
                if (leftPost != null)
                    _joinedPostInfos.Remove(leftPost);

                await LeavePostImpl(postId);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// When not connected, or when the invocation throws, the leave is queued through
        /// TryLeavePost for the next reconnect.
        /// </summary>
        private async Task LeavePostImpl(Guid postId)
        {
            try
            {
                await EnsureConnectionIsStarted();

                if (_connection.State != HubConnectionState.Connected)
                {
                    TryLeavePost(postId);
                    return;
                }

                await _connection?.SendAsync("LeavePost", postId);
            }
            catch (Exception e)
            {
                TryLeavePost(postId);
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Queues a post leave once. An id already queued returns false and is not added again.
        /// </summary>
        private bool TryLeavePost(Guid postId)
        {
            SignalRPostInfos leftPost = _leftPostInfos?.FirstOrDefault(p => p.PostId == postId);
            if (leftPost == null)
            {
                _leftPostInfos.Add(new SignalRPostInfos(postId));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes each queued leave and resends it through LeavePostImpl, which queues it again if
        /// it still fails.
        /// </summary>
        private async Task RetryLeavePosts()
        {
            List<Task> tasks = new List<Task>();

            foreach (SignalRPostInfos leftPost in _leftPostInfos.ToList())
            {
                _leftPostInfos.Remove(leftPost);

                tasks.Add(LeavePostImpl(leftPost.PostId));
            }

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Sends a leave for every joined post without removing it from _joinedPostInfos.
        /// Disconnect clears the list afterwards, while Pause keeps it for the rejoin.
        /// </summary>
        private async Task DisconnectPosts()
        {
            List<Task> tasks = new List<Task>();

            foreach (SignalRPostInfos posts in _joinedPostInfos.ToList())
            {
                tasks.Add(LeavePostImpl(posts.PostId));
            }

            await Task.WhenAll(tasks);
        }

        #endregion POST

        #region CHATROOM

        /// <summary>
        /// Encrypted rooms first initialize the signal service on a worker thread. This runs on
        /// every call, even when the room is already joined and no join is sent.
        /// </summary>
        public async Task JoinRoom(PushGroupKeySdo groupKey, Guid roomId, RoomEncryptionTypeSdo encryptionType)
        {
            if (encryptionType != default(RoomEncryptionTypeSdo))
            {
                await Task.Run(() => _signalService.Initialize(NumberOfPreKeyBundleToStartWith)).ConfigureAwait(false);
            }

            // The join goes out only when TryJoinRoom records the pair as new. The encryption type
            // is stored with it for later rejoins.
            if (TryJoinRoom(groupKey, roomId, encryptionType))
                await JoinRoomImpl(groupKey, roomId);
        }

        /// <summary>
        /// The room stays recorded when not connected, so RetryJoinRooms sends the join after the
        /// next (re)connect.
        /// </summary>
        private async Task JoinRoomImpl(PushGroupKeySdo groupKey, Guid roomId)
        {
            try
            {
                await EnsureConnectionIsStarted();

                if (_connection.State != HubConnectionState.Connected)
                    return;

                await _connection?.SendAsync("JoinRoom", new JoinRoomRequestSdo() { TargetedGroup = groupKey, TargetedGroupId = roomId });
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Holds a lock on the list itself during the check-and-add. A room is a duplicate only
        /// when both group key and room id match.
        /// </summary>
        private bool TryJoinRoom(PushGroupKeySdo groupKey, Guid roomId, RoomEncryptionTypeSdo encryptionType)
        {
            try
            {
                lock (_joinedRoomInfos)
                {
                    SignalRRoomInfos join = _joinedRoomInfos.FirstOrDefault(p => p.GroupKey == groupKey && p.RoomId == roomId);
                    if (join == null)
                    {
                        _joinedRoomInfos.Add(new SignalRRoomInfos(groupKey, roomId, encryptionType));
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            return false;
        }

        /// <summary>
        /// Each entry is removed under the list lock, then JoinRoom re-adds it and resends. For
        /// encrypted rooms, this also reruns signal service initialization once per room.
        /// </summary>
        private async Task RetryJoinRooms()
        {
            try
            {
                if (_joinedRoomInfos.Count() == 0)
                    return;

                List<Task> tasks = new List<Task>();

                foreach (SignalRRoomInfos joinRoom in _joinedRoomInfos.ToList())
                {
                    lock (_joinedRoomInfos)
                    {
                        _joinedRoomInfos.Remove(joinRoom);
                    }

                    tasks.Add(JoinRoom(joinRoom.GroupKey, joinRoom.RoomId, joinRoom.EncryptionType));
                }

                await Task.WhenAll(tasks);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Sends a leave for every joined room without removing entries. Failures are queued in
        /// _leftRoomInfos by LeaveRoomImpl.
        /// </summary>
        private async Task DisconnectRooms()
        {
            List<Task> tasks = new List<Task>();

            foreach (SignalRRoomInfos room in _joinedRoomInfos.ToList())
            {
                tasks.Add(LeaveRoomImpl(room.GroupKey, room.RoomId, room.EncryptionType));
            }

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Removes the room from the joined list first, so it is not rejoined later even if the
        /// leave fails, then sends the leave.
        /// </summary>
        public async Task LeaveRoom(PushGroupKeySdo groupKey, Guid roomId, RoomEncryptionTypeSdo encryptionType)
        {
            try
            {
                SignalRRoomInfos leftRoom = _joinedRoomInfos.FirstOrDefault(r => r.GroupKey == groupKey && r.RoomId == roomId);
                if (leftRoom != null)
                    _joinedRoomInfos.Remove(leftRoom);

                await LeaveRoomImpl(groupKey, roomId, encryptionType);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// On no connection or on an exception, the leave is queued with its encryption type for
        /// the next reconnect.
        /// </summary>
        private async Task LeaveRoomImpl(PushGroupKeySdo groupKey, Guid roomId, RoomEncryptionTypeSdo encryptionType)
        {
            try
            {
                await EnsureConnectionIsStarted();

                if (_connection.State != HubConnectionState.Connected)
                {
                    TryLeaveRoom(groupKey, roomId, encryptionType);
                    return;
                }

                await _connection?.SendAsync("LeaveRoom", new LeaveRoomRequestSdo() { TargetedGroup = groupKey, TargetedGroupId = roomId });
            }
            catch (Exception e)
            {
                TryLeaveRoom(groupKey, roomId, encryptionType);
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Queues a room leave once per group key and room id pair. It returns false when that pair
        /// is already queued.
        /// </summary>
        private bool TryLeaveRoom(PushGroupKeySdo groupKey, Guid roomId, RoomEncryptionTypeSdo encryptionType)
        {
            SignalRRoomInfos leftPost = _leftRoomInfos?.FirstOrDefault(r => r.GroupKey == groupKey && r.RoomId == roomId);
            if (leftPost == null)
            {
                _leftRoomInfos.Add(new SignalRRoomInfos(groupKey, roomId, encryptionType));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drains the queued room leaves over a snapshot. Each one is resent, and LeaveRoomImpl
        /// queues it again if it still cannot be sent.
        /// </summary>
        private async Task RetryLeaveRooms()
        {
            List<Task> tasks = new List<Task>();

            foreach (SignalRRoomInfos leftRoom in _leftRoomInfos.ToList())
            {
                _leftRoomInfos.Remove(leftRoom);

                tasks.Add(LeaveRoomImpl(leftRoom.GroupKey, leftRoom.RoomId, leftRoom.EncryptionType));
            }

            await Task.WhenAll(tasks);
        }

        #endregion CHATROOM
    }
}

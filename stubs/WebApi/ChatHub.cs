// Part of the web API stand-in (see Program.cs): the chat hub at the app's hub path
// (GlobalConfiguration.SignalREltariaHubUrl, "signalr/eltaria"). It relays for real, in memory:
// a connection joins the groups it asks for (rooms, posts, challenges), and what a member sends to
// a group reaches its other members through the client method receiveMessage(key, payload), key a
// PushReceivingKeySdo name and payload the JSON the app's handler for that key reads (Newtonsoft,
// the data objects' property names, enums as numbers). The caller is the user its token names
// (Users); a connection with no known user is not relayed. Messages go on unchanged: an end-to-end
// encrypted one is the one Base64 copy, and Base64 metadata values, that the app's SignalService
// made for the room's other member. Each call is printed on one line: "HUB user method argument".
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;

namespace Stubs.WebApi
{
    public class ChatHub : Hub
    {
        // PushGroupKeySdo's numbers for the groups the hub makes itself; each connection is also in
        // its user's group, where PreKeyBundles tells of another user's new identity.
        public const int UserGroup = 0;
        private const int PostGroup = 2, ChallengeGroup = 7, ChatRoomGroup = 8;

        // ChatMessageObjectType's numbers: the app's converter picks the payload's class by them.
        private const int MessageObject = 2, ListObject = 4, DeletedObject = 5, ConfirmedObject = 6, ReactionCreatedObject = 7,
            ReactionDeletedObject = 8, IsTypingObject = 9, HasStoppedTypingObject = 10;

        // What was sent since the stand-in started: each message's payload by id (replies carry
        // their original) and each message's reactions, one per user.
        private static readonly object Lock = new();
        private static readonly Dictionary<Guid, Dictionary<string, object>> Messages = new();
        private static readonly Dictionary<Guid, Dictionary<Guid, (int Type, DateTime At)>> Reactions = new();
        private static readonly HashSet<Guid> Deleted = new();

        // Printed and sent as written: "+" and accents not escaped.
        private static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly Users _users;

        public ChatHub(Users users) => _users = users;

        /// <summary>The group of a request (ChatMessageRequestSdo and its kinds, as the client's JSON has them).</summary>
        public record GroupRequest(int TargetedGroup, Guid TargetedGroupId);

        public record SendChatMessageRequest(int TargetedGroup, Guid TargetedGroupId, Guid AcknowledgmentId, string Message,
            int EncryptionType, JsonElement? Metadata, Guid? OriginalMessageId);

        /// <summary>A request on one message: delete it, react to it (Reaction) or take one's reaction back.</summary>
        public record MessageRequest(int TargetedGroup, Guid TargetedGroupId, Guid Id, int? Reaction);

        /// <summary>The group name of a PushGroupKeySdo number and id.</summary>
        public static string GroupName(int key, Guid id) => $"{key}/{id}";

        public override async Task OnConnectedAsync()
        {
            var user = _users.ByToken(Context.GetHttpContext());
            Context.Items[nameof(Users.User)] = user;
            Print("connected", user == null ? "(unknown token: not relayed)" : user.Email);
            if (user != null)
                await Groups.AddToGroupAsync(Context.ConnectionId, GroupName(UserGroup, user.Id));
        }

        public override Task OnDisconnectedAsync(Exception exception)
        {
            Print("disconnected", exception?.Message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Joining a chat room, the caller gets ChatMessageListReceived (ChatMessageListPayloadSdo),
        /// the room's latest messages, as the app reads them on joining: those of the data folder's
        /// answer to GET Chat/Rooms/{id}/Messages (the user's own folder first), then the clear-text
        /// ones sent since the stand-in started; those deleted since are left out. The answer's
        /// continuation token goes with them (none: empty, no older page).
        /// </summary>
        public async Task JoinRoom(GroupRequest request)
        {
            await Join(nameof(JoinRoom), request, request.TargetedGroup, request.TargetedGroupId);
            if (request.TargetedGroup != ChatRoomGroup || Context.Items[nameof(Users.User)] is not Users.User user)
                return;
            var path = $"Chat/Rooms/{request.TargetedGroupId}/Messages";
            var file = Answers.Find(_users.DataDir, user, "GET", path, []);
            using var answer = file == null ? null : JsonDocument.Parse(File.ReadAllText(file));
            var messages = new List<object>();
            lock (Lock)
            {
                if (answer != null && answer.RootElement.TryGetProperty("Messages", out var kept))
                    messages.AddRange(kept.EnumerateArray().Where(m => !Deleted.Contains(m.GetProperty("Id").GetGuid())).Select(m => (object)m.Clone()));
                messages.AddRange(Messages.Values.Where(m => (Guid)m["TargetedGroupId"] == request.TargetedGroupId
                                                             && (int)m["EncryptionType"] == 0 && !Deleted.Contains((Guid)m["Id"])));
            }

            var list = Payload(ListObject, request.TargetedGroup, request.TargetedGroupId, Guid.NewGuid());
            list["Messages"] = messages;
            list["ListType"] = 0;
            list["ContinuationToken"] = answer != null && answer.RootElement.TryGetProperty("ContinuationToken", out var token) ? token.GetString() : "";
            await Clients.Caller.SendAsync("receiveMessage", "ChatMessageListReceived", JsonSerializer.Serialize(list, Json));
        }

        public Task LeaveRoom(GroupRequest request) => Leave(nameof(LeaveRoom), request, request.TargetedGroup, request.TargetedGroupId);
        public Task JoinPost(Guid postId) => Join(nameof(JoinPost), postId, PostGroup, postId);
        public Task LeavePost(Guid postId) => Leave(nameof(LeavePost), postId, PostGroup, postId);
        public Task JoinChallenge(Guid challengeId) => Join(nameof(JoinChallenge), challengeId, ChallengeGroup, challengeId);

        /// <summary>
        /// The message reaches the group's other members as ChatMessageReceived (a
        /// ChatMessagePayloadSdo: a new id, the sender as creator, the text, encryption type and
        /// metadata as sent), and the sender gets ChatMessageConfirmed with that id for its
        /// acknowledgment id.
        /// </summary>
        public async Task SendChatMessage(SendChatMessageRequest request)
        {
            if (Caller(nameof(SendChatMessage), request) is not { } user)
                return;
            var id = Guid.NewGuid();
            var payload = Payload(MessageObject, request.TargetedGroup, request.TargetedGroupId, id);
            payload["Message"] = request.Message;
            payload["CreatorId"] = user.Id;
            payload["CreatorFirstName"] = user.FirstName;
            payload["CreatorLastName"] = user.LastName;
            payload["Reactions"] = Array.Empty<object>();
            payload["ReactionCount"] = 0;
            payload["EncryptionType"] = request.EncryptionType;
            payload["Metadata"] = request.Metadata;
            payload["AcknowledgmentId"] = request.AcknowledgmentId;
            payload["IsDeleted"] = false;
            lock (Lock)
            {
                payload["OriginalMessage"] = request.OriginalMessageId is { } originalId ? Messages.GetValueOrDefault(originalId) : null;
                Messages[id] = payload;
            }

            await Others(request.TargetedGroup, request.TargetedGroupId, "ChatMessageReceived", payload);
            var confirmed = Payload(ConfirmedObject, request.TargetedGroup, request.TargetedGroupId, id);
            confirmed["AcknowledgmentId"] = request.AcknowledgmentId;
            await Clients.Caller.SendAsync("receiveMessage", "ChatMessageConfirmed", JsonSerializer.Serialize(confirmed, Json));
        }

        /// <summary>
        /// ChatMessageDeleted (ChatMessageDeletedPayloadSdo) to the others: by its creator, or by
        /// another member as the room's admin.
        /// </summary>
        public async Task DeleteChatMessage(MessageRequest request)
        {
            if (Caller(nameof(DeleteChatMessage), request) is not { } user)
                return;
            var payload = Payload(DeletedObject, request.TargetedGroup, request.TargetedGroupId, request.Id);
            lock (Lock)
            {
                var message = Messages.GetValueOrDefault(request.Id);
                payload["DeletionType"] = message == null || (Guid)message["CreatorId"] == user.Id ? 0 : 1;
                if (message != null)
                    message["IsDeleted"] = true;
                Deleted.Add(request.Id);
            }

            payload["DeleterId"] = user.Id;
            payload["DeleterFullname"] = $"{user.FirstName} {user.LastName}";
            await Others(request.TargetedGroup, request.TargetedGroupId, "ChatMessageDeleted", payload);
        }

        /// <summary>
        /// The user's reaction (one per user and message) is kept; the others get
        /// ChatMessageReactionCreated with the message's reactions grouped by type.
        /// </summary>
        public Task ReactToMessage(MessageRequest request) =>
            React(nameof(ReactToMessage), request, ReactionCreatedObject, "ChatMessageReactionCreated");

        public Task DeleteMessageReaction(MessageRequest request) =>
            React(nameof(DeleteMessageReaction), request, ReactionDeletedObject, "ChatMessageReactionDeleted");

        /// <summary>IsTyping (IsTypingChatMessagePayloadSdo) to the others: who types, by id and name.</summary>
        public async Task IsTyping(GroupRequest request)
        {
            if (Caller(nameof(IsTyping), request) is not { } user)
                return;
            var payload = Payload(IsTypingObject, request.TargetedGroup, request.TargetedGroupId, Guid.NewGuid());
            payload["UserId"] = user.Id;
            payload["Firstname"] = user.FirstName;
            payload["Lastname"] = user.LastName;
            await Others(request.TargetedGroup, request.TargetedGroupId, "IsTyping", payload);
        }

        public async Task HasStoppedTyping(GroupRequest request)
        {
            if (Caller(nameof(HasStoppedTyping), request) is not { } user)
                return;
            var payload = Payload(HasStoppedTypingObject, request.TargetedGroup, request.TargetedGroupId, Guid.NewGuid());
            payload["UserId"] = user.Id;
            await Others(request.TargetedGroup, request.TargetedGroupId, "HasStoppedTyping", payload);
        }

        private async Task React(string method, MessageRequest request, int objectType, string key)
        {
            if (Caller(method, request) is not { } user)
                return;
            var payload = Payload(objectType, request.TargetedGroup, request.TargetedGroupId, request.Id);
            lock (Lock)
            {
                var reactions = Reactions.TryGetValue(request.Id, out var kept) ? kept : Reactions[request.Id] = new();
                if (objectType == ReactionCreatedObject)
                    reactions[user.Id] = (request.Reaction ?? 0, DateTime.UtcNow);
                else
                    reactions.Remove(user.Id);
                payload["Reactions"] = reactions.Values.GroupBy(r => r.Type)
                    .Select(g => new { Type = g.Key, Count = g.Count(), UpdateDate = g.Max(r => r.At) }).ToList();
                payload["ReactionCount"] = reactions.Count;
            }

            if (objectType == ReactionCreatedObject)
                payload["ReactionType"] = request.Reaction ?? 0;
            payload["UserId"] = user.Id;
            await Others(request.TargetedGroup, request.TargetedGroupId, key, payload);
        }

        /// <summary>ChatMessageBasePayloadSdo's part of a payload.</summary>
        private static Dictionary<string, object> Payload(int objectType, int group, Guid groupId, Guid id) => new()
        {
            ["Id"] = id, ["CompanyId"] = Guid.Empty, ["Date"] = DateTime.UtcNow, ["Version"] = 20200323,
            ["TargetedGroup"] = group, ["TargetedGroupId"] = groupId, ["Type"] = 0, ["ObjectType"] = objectType
        };

        private Task Others(int group, Guid groupId, string key, Dictionary<string, object> payload) =>
            Clients.OthersInGroup(GroupName(group, groupId)).SendAsync("receiveMessage", key, JsonSerializer.Serialize(payload, Json));

        private Task Join(string method, object argument, int group, Guid id)
        {
            Print(method, argument);
            return Groups.AddToGroupAsync(Context.ConnectionId, GroupName(group, id));
        }

        private Task Leave(string method, object argument, int group, Guid id)
        {
            Print(method, argument);
            return Groups.RemoveFromGroupAsync(Context.ConnectionId, GroupName(group, id));
        }

        /// <summary>The calling user, the call printed; null (and nothing relayed) for an unknown token.</summary>
        private Users.User Caller(string method, object argument)
        {
            Print(method, argument);
            return Context.Items[nameof(Users.User)] as Users.User;
        }

        private void Print(string method, object argument)
        {
            var user = Context.Items.TryGetValue(nameof(Users.User), out var known) ? (known as Users.User)?.Name ?? "?" : "?";
            Console.WriteLine($"HUB {user} {method} {(argument is null or string ? argument : JsonSerializer.Serialize(argument, Json))}".TrimEnd());
        }
    }
}

// Part of the web API stand-in (see Program.cs): the chat rooms created while it runs, in memory.
// "POST api/v1/Chat/Rooms" (a CreateRoomRequest) makes a room of the caller and the users it
// invites (users.json): a group for more than one invited, else a one-to-one room; named as asked,
// else by its members' first names. The answer is a ChatShareResponse with that room, and each
// member's connections get ChatRoomCreated (ChatRoomCreatedPayloadSdo, with the request's
// acknowledgment id) through the hub, as the server tells a new room (printed as a hub line). The
// room's detail ("GET api/v1/Chat/Rooms/{id}") and participants ("GET
// api/v1/Chat/Rooms/{id}/Participants") answer its members; those of any other room are the data
// folder's.
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;

namespace Stubs.WebApi
{
    public static class Rooms
    {
        public record CreateRoomRequest(Guid AcknowledgmentId, string RoomName, List<Guid> InvitedUserIds, int RoomEncryptionType);

        private record Room(Guid Id, string Name, int ConversationType, int EncryptionType, Users.User Creator, List<Users.User> Members);

        private const int OneToOne = 0, Group = 1;

        private static readonly Dictionary<Guid, Room> Made = new();

        public static void Map(WebApplication app, RequestDelegate fromData)
        {
            app.MapPost("api/v1/Chat/Rooms", async (HttpContext context, Users users, IHubContext<ChatHub> hub) =>
            {
                var request = JsonSerializer.Deserialize<CreateRoomRequest>((string)context.Items["body"]);
                var creator = users.ByToken(context);
                var members = request.InvitedUserIds.Select(users.ById).Where(u => u != null).Prepend(creator).ToList();
                var room = new Room(Guid.NewGuid(), string.IsNullOrEmpty(request.RoomName) ? string.Join(", ", members.Select(m => m.FirstName)) : request.RoomName,
                    request.InvitedUserIds.Count > 1 ? Group : OneToOne, request.RoomEncryptionType, creator, members);
                lock (Made)
                    Made[room.Id] = room;

                var other = room.ConversationType == OneToOne ? members.Last().Id : (Guid?)null;
                var created = new
                {
                    request.AcknowledgmentId, RoomId = room.Id, CompanyId = Guid.Empty, UserId = creator.Id, RoomName = room.Name,
                    room.ConversationType, OtherParticipantId = other, room.EncryptionType
                };
                var payload = JsonSerializer.Serialize(created, Answers.Pascal);
                Console.WriteLine($"HUB {creator.Name} ChatRoomCreated {payload}");
                foreach (var member in members)
                    await hub.Clients.Group(ChatHub.GroupName(ChatHub.UserGroup, member.Id)).SendAsync("receiveMessage", "ChatRoomCreated", payload);
                return Results.Json(new
                {
                    Success = true,
                    Room = new { room.Id, room.Name, CreationDate = DateTime.UtcNow, IsUpToDate = true, room.ConversationType, OtherParticipantId = other, HasJoined = true, room.EncryptionType }
                }, Answers.Pascal);
            });
            app.MapGet("api/v1/Chat/Rooms/{id:guid}", (HttpContext context, Guid id) => Answer(context, fromData, id, room => new
            {
                Success = true,
                RoomDetail = new
                {
                    RoomId = room.Id, RoomName = room.Name,
                    ConversationInfos = new { ParticipantsIds = room.Members.Select(m => m.Id), room.ConversationType, room.EncryptionType }
                }
            }));
            app.MapGet("api/v1/Chat/Rooms/{id:guid}/Participants", (HttpContext context, Guid id) => Answer(context, fromData, id, room => new
            {
                Success = true, PagingInfos = new { HasPaging = false, NextPage = 0, Total = room.Members.Count },
                PaginatedList = room.Members.Select(m => new
                    { m.Id, Firstname = m.FirstName, Lastname = m.LastName, HasJoined = true, IsCreator = m == room.Creator, IsAdmin = m == room.Creator })
            }));
        }

        /// <summary>The answer about a room made here, else the data folder's.</summary>
        private static Task Answer(HttpContext context, RequestDelegate fromData, Guid id, Func<Room, object> answer)
        {
            Room room;
            lock (Made)
                Made.TryGetValue(id, out room);
            return room == null ? fromData(context) : Results.Json(answer(room), Answers.Pascal).ExecuteAsync(context);
        }
    }
}

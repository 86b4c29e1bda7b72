/*
 * Carries a new room name and whether the default name is used.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class UpdateRoomNameRequest
	{
		public string NewName { get; set; }
		public bool IsDefaultRoomName { get; set; } = false;
	}
}

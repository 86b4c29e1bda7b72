/*
 * One listing filter: a field selector plus a JSON-encoded value.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
	public class ManagedRoomsListFilterSdo
	{
		public ManagedRoomsListFieldSdo Field { get; set; }
		public string JsonValue { get; set; } = null!;
	}
}

/*
 * One sort key, ascending with priority 0 by default.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
	public class ManagedRoomsListSortingSdo
	{
		public ManagedRoomsListFieldSdo Field { get; set; }
		public bool IsDescending { get; set; } = false;
		public int Priority { get; set; } = 0;
	}
}

/*
 * One listing filter: a field selector plus its value as a JSON string.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel
{
	public class AdminChannelListFilterSdo
	{
		public AdminChannelListFieldSdo Field { get; set; }
		public string JsonValue { get; set; } = null!;
	}
}

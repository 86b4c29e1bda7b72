/*
 * Holds the single name field of the simple channel creation form.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class CreateChannelSimpleFormRequest
	{
		public string Name { get; set; }
	}
}

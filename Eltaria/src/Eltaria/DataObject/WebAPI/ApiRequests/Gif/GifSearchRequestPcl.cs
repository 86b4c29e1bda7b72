/*
 * Carries the search term for a GIF search.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Gif
{
	public class GifSearchRequestPcl
	{
		public string? Term { get; set; }
	}
}

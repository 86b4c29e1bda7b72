/*
 * Response carrying a URL. Its only constructor requires that URL and passes true to the base
 * constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class InsertPostsUrlResponse : ControllerResponsePcl
	{
		public InsertPostsUrlResponse(string url) : base(true)
		{
			this.Url = url;
		}

		public string Url { get; set; }
	}
}

/*
 * Response whose constructor passes true to the base. It carries two booleans about admin
 * listening, both false until set.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserMyAccounts
{
	public class GetGeneralAccountInformationResponse : ControllerResponsePcl
	{
		public GetGeneralAccountInformationResponse() : base(true)
		{

		}
		public bool CanAllowAdminsToListen
		{
			get; set;
		}

		public bool CanBeListenedByAdmin
		{
			get; set;
		}
	}
}

/*
 * Response holding two lists of the same UserAssistantSdo type, one for assistants and one for
 * executives. Neither has an initializer, so each is null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User.UserAssistant;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserAssistant
{
	public class UserAssistantListAllResponsePcl : ControllerResponsePcl
	{
		public List<UserAssistantSdo> UserAssistants
		{
			get;
			set;
		}
		public List<UserAssistantSdo> UserExecutives
		{
			get;
			set;
		}
	}
}

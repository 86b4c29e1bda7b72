/*
 * Carries one boolean value about competition notifications in the shared response.
 */
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.WebAPI.Entities.Competition;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;

public class CompetitionNotificationsResponsePcl : ControllerResponsePcl
{
	public bool Value { get; set; }
}

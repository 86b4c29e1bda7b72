/*
 * Wraps a single competition match in the shared controller response.
 */
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.WebAPI.Entities.Competition;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;

public class CompetitionMatchResponsePcl : ControllerResponsePcl
{
	public PostSocMatchSdo Match { get; set; }
}

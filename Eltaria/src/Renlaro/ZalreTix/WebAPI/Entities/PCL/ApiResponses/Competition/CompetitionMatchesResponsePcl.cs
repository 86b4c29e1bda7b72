/*
 * Returns a list of competition matches inside the shared controller response envelope.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.WebAPI.Entities.Competition;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;

public class CompetitionMatchesResponsePcl : ControllerResponsePcl
{
	public List<PostSocMatchSdo> MatchInfos { get; set; }
}

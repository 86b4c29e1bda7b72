/*
 * Returns one competition plus a dictionary of extra string values carried alongside it.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.WebAPI.Entities.Competition;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;

public class CompetitionDetailResponsePcl : ControllerResponsePcl
{
	public CompetitionSdo Competition { get; set; }
	public Dictionary<string, string> Others { get; set; }
}

/*
 * Returns a competition leaderboard: the top users, a separate current-user entry, the total user
 * count, and a dictionary of extra string values.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.WebAPI.Entities.Competition;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;

public class CompetitionLeaderboardResponsePcl : ControllerResponsePcl
{
	public List<CompetitionLeaderboardUserSdo> TopUsers { get; set; }
	public CompetitionLeaderboardUserSdo CurrentUser { get; set; }
	public int TotalUsersCount { get; set; }
	public Dictionary<string, string> Others { get; set; }
}

/*
 * Controller response for leaderboard configuration that adds no fields to its base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Category;



namespace Eltaria.DataObject.WebAPI.ApiResponses.Leaderboard
{
    public class LeaderboardConfigResponsePcl : ControllerResponsePcl
    {

    }
}

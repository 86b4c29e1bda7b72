/*
 * Wraps a list of MicrosoftTeamSdo. Unlike its neighbours it does not derive from
 * ControllerResponsePcl, and its only constructor is the one that takes the list.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;
using Eltaria.DataObject.MicrosoftTeams;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MicrosoftTeams;

public class GetMicorosftTeamsUserTeamsResponsePcl
{
    public GetMicorosftTeamsUserTeamsResponsePcl(List<MicrosoftTeamSdo> teams)
    {
        Teams = teams;
    }

    public List<MicrosoftTeamSdo> Teams { get; set; }
}

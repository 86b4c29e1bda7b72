/*
 * Returns Microsoft Teams share targets, optionally with a NextPageToken string for paging. Each
 * of the three constructors passes true to the base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.MicrosoftTeams;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MicrosoftTeams;

public class GetMicrosoftShareTargetsResponsePcl : ControllerResponsePcl
{
    public GetMicrosoftShareTargetsResponsePcl()
        : base(true) { }

    public GetMicrosoftShareTargetsResponsePcl(List<MicrosoftTeamsShareTargetSdo> targets)
        : base(true)
    {
        Targets = targets;
    }

    /// <summary>
    /// Only this overload sets NextPageToken; the other two leave it null.
    /// </summary>
    public GetMicrosoftShareTargetsResponsePcl(
        List<MicrosoftTeamsShareTargetSdo> targets,
        string nextPageToken
    )
        : base(true)
    {
        Targets = targets;
        NextPageToken = nextPageToken;
    }

    public List<MicrosoftTeamsShareTargetSdo> Targets { get; set; }
    public string NextPageToken { get; set; }
}

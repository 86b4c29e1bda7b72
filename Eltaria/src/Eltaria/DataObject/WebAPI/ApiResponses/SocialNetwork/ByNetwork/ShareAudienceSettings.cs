namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork.ByNetwork
{
    /// <summary>
    /// Who may see what is shared, network by network.
    /// </summary>
    public class ShareAudienceSettings
    {
    }
}

/*
 * Wall origin filter kinds, by position from SocialWall 0 to SpecificBot 5.
 */
namespace Eltaria.DataObject.SocialNetwork.Wall
{
    public enum SocialNetworkOriginFilterTypeSdo
    {
        SocialWall,
        AuthenticatedWidget,
        UnAuthenticatedWidget,
        PublicApi,
        AllBots,
        SpecificBot
    }
}

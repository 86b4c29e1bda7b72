/*
 * Permission request kinds, from AppAuthorization 0 to ManagingPage 4.
 */
namespace Eltaria.DataObject.SocialNetwork
{
    public enum SocialNetworkPermissionsRequestTypeSdo
    {
        AppAuthorization,
        RefreshingToken,
        Sharing,
        PublishingOnPage,
        ManagingPage
    }
}

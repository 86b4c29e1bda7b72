/*
 * Social button kinds with sparse fixed numbers, so a value is not a position.
 */
namespace Eltaria.DataObject.Post
{
    public enum SocialButtonTypeSdo
    {
        Share = 0,
        Like = 1,
        Click = 5,
        CompanyShare = 7,
        Comment = 9,
        CopyInternalLink = 33,
        Root = 34,
        ShareOnCompanyNetworkLikEltariacopy = 35
    }
}

/*
 * Five group kinds valued 0 to 4; CrossOrgChannel is the default.
 */
namespace Eltaria.DataObject.Company.CompanyGroup;

public enum CompanyGroupTypeSdo
{
    CrossOrgChannel,
    SocialWallWidget,
    Translation,
    Newsletter,
    SharedApiSubscriptionKey
}

/*
 * Token check results: Valid is 1 and every failure is negative, so no member is 0.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public enum SocialAccountCheckAccountTokenResultSdo
    {
        MaxSocialAccountReached = -5,
        ListeningForbidden = -4, /* get twitter tweets, a nightmare */
        ForbiddenNetwork = -3,
        Reconnect = -2,
        Permissions = -1,
        Valid = 1
    }
}

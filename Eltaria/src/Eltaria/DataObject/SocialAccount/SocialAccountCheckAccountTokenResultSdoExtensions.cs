/*
 * Maps a token-check result to a message key; only MaxSocialAccountReached has one, and every
 * other value returns null.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public static class SocialAccountCheckAccountTokenResultSdoExtensions
    {
        public static string GetMessageKey(this SocialAccountCheckAccountTokenResultSdo result)
        {
            return result == SocialAccountCheckAccountTokenResultSdo.MaxSocialAccountReached ? "RS_MAX_COUNT_REACHED" : null;
        }
    }
}

/*
 * Maps a stop type to its list label translation key. Error, the two no-post kinds and demo
 * inactivity each have a key, and any other value throws NotImplementedException.
 */
using System;

namespace Eltaria.DataObject.SocialAccount
{
    public static class SocialAccountStopTypeSdoExtensions
    {
        public static string GetLabelTradKey(this SocialAccountStopTypeSdo stopType)
        {
            switch (stopType)
            {
                case SocialAccountStopTypeSdo.Error:
                    return "SOCIALACCOUNT_LIST_STOPPED_ERROR";
                case SocialAccountStopTypeSdo.NoPost:
                // NoPost and NoRecentPost share the inactive key.
                case SocialAccountStopTypeSdo.NoRecentPost:
                    return "SOCIALACCOUNT_LIST_STOPPED_INACTIVE";
                case SocialAccountStopTypeSdo.DemoOldNoActivity:
                    return "ADMIN_SOCIALACCOUNT_LIST_STOPPED_DEMO_NO_ACTIVITY";
                // Values without a case land here and throw, so each new stop type needs its own
                // case.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}

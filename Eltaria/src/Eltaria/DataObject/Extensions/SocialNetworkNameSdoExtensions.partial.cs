/*
 * Gives a social network's enum member name in lower case, using the invariant culture.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Extensions
{
    public static class SocialNetworkNameSdoExtensions
    {
        public static string ToLowerString(this SocialNetworkNameSdo socialNetwork) => socialNetwork.ToString().ToLowerInvariant();
    }
}

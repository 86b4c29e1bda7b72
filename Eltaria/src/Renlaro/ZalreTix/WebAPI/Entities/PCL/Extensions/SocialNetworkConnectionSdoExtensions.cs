/*
 * Builds a per-network connection summary from a user's social network connection records. For
 * each of nine known networks, it finds the first record whose lowercased name equals the enum
 * member's name and copies that record's IsConnected into the matching flag of a new status
 * object. Networks with no record keep their default flag, and records for any other network are
 * ignored. A null collection returns a fresh status object with no flags set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Embedded;
using Eltaria.DataObject.Company.CopSettings.Enums;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Extensions
{
    public static class SocialNetworkConnectionSdoExtensions
    {
        /// <summary>
        /// Example: records ("Facebook", connected) and ("twitter", not connected) give
        /// IsFacebookConnected true and IsTwitterConnected false, and every other flag keeps its
        /// default. Each record's SocialNetworkName must be non-null, because it is lowercased
        /// before the comparison.
        /// </summary>
        public static UserSocialConnectionsStatusSdo GetUserConnections(this ICollection<SocialNetworkConnectionSdo> cnx)
        {
            var soc = new UserSocialConnectionsStatusSdo();

            // Null input is handled like an empty collection rather than raising an error.
            if (cnx == null)
            {
                return soc;
            }
            // Enum ToString yields the member name, which is lowercase here, so the stored name
            // matches in any case. The first search only decides whether the block runs; the
            // second fetches the same record.
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.facebook.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.facebook.ToString());
                if (networkConnexion != null)
                {
                    soc.IsFacebookConnected = networkConnexion.IsConnected;
                }
            }
            // If several records share a name, only the first in enumeration order sets the flag.
            // For example, two "twitter" entries, connected then not connected, leave
            // IsTwitterConnected true.
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.twitter.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.twitter.ToString());
                if (networkConnexion != null)
                {
                    soc.IsTwitterConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.linkedin.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.linkedin.ToString());
                if (networkConnexion != null)
                {
                    soc.IsLinkedInConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.instagram.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.instagram.ToString());
                if (networkConnexion != null)
                {
                    soc.IsInstagramConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.google.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.google.ToString());
                if (networkConnexion != null)
                {
                    soc.IsGoogleConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.yammer.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.yammer.ToString());
                if (networkConnexion != null)
                {
                    soc.IsYammerConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.vkontakte.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.vkontakte.ToString());
                if (networkConnexion != null)
                {
                    soc.IsVKontakteConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.viadeo.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLower() == SocialNetworkNameSdo.viadeo.ToString());
                if (networkConnexion != null)
                {
                    soc.IsViadeoConnected = networkConnexion.IsConnected;
                }
            }
            if (cnx.FirstOrDefault(c => c.SocialNetworkName.ToLowerInvariant() == SocialNetworkNameSdo.xing.ToString()) != null)
            {
                var networkConnexion = cnx.FirstOrDefault(c => c.SocialNetworkName.ToLower() == SocialNetworkNameSdo.xing.ToString());
                if (networkConnexion != null)
                {
                    soc.IsXingConnected = networkConnexion.IsConnected;
                }
            }

            // Returns the instance built above; its flags are set only for networks found in the
            // collection.
            return soc;
        }
    }
}

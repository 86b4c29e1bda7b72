/*
 * Describes a social network, with its display names, connection-only and managed flags and
 * required scope.
 */
using System;

namespace Eltaria.DataObject.SocialNetwork
{
    public class SocialNetworkSdo
    {
        public SocialNetworkSdo()
        {
        }

        public Guid Id { get; set; }
        public SocialNetworkNameSdo Network { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public bool IsOnlyForConnection { get; set; }
        public bool IsManagedNetwork { get; set; }
        public string RequiredScope { get; set; }

        /// <summary>
        /// Company pages link to the user account only for networks that are not managed.
        /// </summary>
        public bool CopPagesAreLinkedToUserAccount()
        {
            return !IsManagedNetwork;
        }
    }
}

/*
 * Carries a social network, a key and an optional SoaId; SoaId is a nullable Guid and may be left
 * unset.
 */
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialAccount
{
    public class SocialAccountExistingRequest
    {
        public SocialNetworkNameSdo SocialNetwork { get; set; }

        public string Key { get; set; }

        public Guid? SoaId { get; set; }
    }
}

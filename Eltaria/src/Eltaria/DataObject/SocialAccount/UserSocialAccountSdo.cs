/*
 * Links a user to a social account, with the network, display name, profile link and a picture URL
 * plus a flag telling whether to use it.
 */
using System;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialAccount
{
    public class UserSocialAccountSdo
    {
        public Guid SoaId { get; set; }
        public Guid UsrId { get; set; }
        public SocialNetworkNameSdo SocialNetworkNameSdo { get; set; }
        public string DisplayName { get; set; }
        public string PictureUrl { get; set; }
        public string ProfileLink { get; set; }
        public bool UsePictureUrl { get; set; }
    }
}

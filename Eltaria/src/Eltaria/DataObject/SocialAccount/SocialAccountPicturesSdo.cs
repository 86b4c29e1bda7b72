/*
 * Pairs an account Guid with its profile image string, internal image key, account type and
 * network name as a plain string.
 */
using System;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountPicturesSdo
    {
        public Guid Id { get; set; }
        public string ProfileImage { get; set; }

        public string InternalProfileImageKey { get; set; }
        public SocialAccountTypeSdo AccountType { get; set; }
        public string SocialNetworkName { get; set; }
    }
}

/*
 * Minimal account reference with only its Guid, account key and account id.
 */
using System;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountLightSdo
    {
        public Guid Id { get; set; }
        public string AccountKey { get; set; }
        public string AccountId { get; set; }
    }
}

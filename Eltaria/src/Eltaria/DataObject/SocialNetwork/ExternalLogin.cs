/*
 * A user's connection to an external login provider, with token expiry used to decide whether to
 * offer a token renewal.
 */
using System;

namespace Eltaria.DataObject.SocialNetwork
{
    public class ExternalLogin
    {
        public ExternalLogin()
        {
        }

        public Guid SocialAccountId { get; set; }
        public string Username { get; set; }
        public string ProviderName { get; set; }
        public string ImageProfileUrl { get; set; }

        public DateTime? AccessTokenExpirationDate { get; set; }
        public bool ForceShowRenewTokenButton { get; set; }

        public bool ShowRenewTokenButton()
        {
            var pn = ProviderName?.ToLowerInvariant() ?? "";
            // Only facebook and linkedin can show the button, matched case-insensitively; a null
            // provider becomes "" and returns false.
            if (pn != "facebook" && pn != "linkedin") return false;
            if (ForceShowRenewTokenButton) return true;
            var tenDaysInDays = TimeSpan.FromDays(-10);
            // Shows the button within 10 days of expiry or after it; an expiry on the 20th shows
            // from the 10th on. A null expiry makes the lifted comparison false.
            return AccessTokenExpirationDate?.Add(tenDaysInDays) <= DateTime.UtcNow;
        }
    }
}

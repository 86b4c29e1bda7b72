/*
 * Account count against a limit for a nullable social network, with background and text color
 * strings.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountLimitSdo
    {
        public SocialNetworkNameSdo? SocialNetwork { get; set; }
        public int Count { get; set; }
        public int Limit { get; set; }
        public string BackgroundColor { get; set; }
        public string Color { get; set; }
    }
}

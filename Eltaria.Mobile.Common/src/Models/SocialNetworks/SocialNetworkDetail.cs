using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Common.Models.SocialNetworks
{
    /// <summary>
    /// A network and the name the user reads for it.
    /// </summary>
    public class SocialNetworkDetail : ISocialNetworkDetail
    {
        public SocialNetworkDetail(SocialNetworkNameSdo socialNetworkNameSdo, string name)
        {
            SocialNetworkNameSdo = socialNetworkNameSdo;
            Name = name;
        }

        public SocialNetworkNameSdo SocialNetworkNameSdo { get; }

        public string Name { get; }
    }
}

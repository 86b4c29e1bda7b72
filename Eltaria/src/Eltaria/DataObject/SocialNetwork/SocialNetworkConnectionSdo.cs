using Eltaria.DataObject.Extensions;

namespace Eltaria.DataObject.SocialNetwork
{
    /// <summary>
    /// Whether the user is connected to one social network, and under which login.
    /// </summary>
    public class SocialNetworkConnectionSdo
    {
        public string SocialNetworkName { get; set; }
        public bool IsConnected { get; set; }
        public string UserLogin { get; set; }
        public string PictureUrl { get; set; }

        /// <summary>
        /// The network parsed from its name, case ignored; an unknown name gives none.
        /// </summary>
        public SocialNetworkNameSdo GetNetwork()
        {
            return SocialNetworkName.ToEnumSafeSdo<SocialNetworkNameSdo>(true).GetValueOrDefault(SocialNetworkNameSdo.none);
        }
    }
}

using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Common.Models.SocialNetworks
{
    /// <summary>
    /// Pairs a network's SDO name with the name shown to the user.
    /// </summary>
    public interface ISocialNetworkDetail
    {
        /// <summary>
        /// Gets the moteur name
        /// </summary>
        SocialNetworkNameSdo SocialNetworkNameSdo { get; }

        /// <summary>
        /// Gets the friendly name
        /// </summary>
        string Name { get; }
    }
}

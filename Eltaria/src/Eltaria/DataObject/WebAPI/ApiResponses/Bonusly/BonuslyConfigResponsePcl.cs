using System.Collections.Generic;
using Eltaria.DataObject.Bonusly;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Bonusly
{
    /// <summary>
    /// The Bonusly configuration of the user.
    /// </summary>
    public class BonuslyConfigResponsePcl : ControllerResponsePcl
    {
        public int MaxPoint { get; set; }

        public int ThresholdPoint { get; set; }

        /// <summary>
        /// The points each action earns on the social networks, and on the other networks.
        /// </summary>
        public List<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> SocialNetworkBonuslyConfigs { get; set; }

        public List<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> OtherNetworkBonuslyConfigs { get; set; }

        /// <summary>
        /// The programme's title, description, button and image in the user's language.
        /// </summary>
        public BonuslyConfigurationDescriptionSdo ConfigsDescriptions { get; set; }

        public string FormattedTextBonuslyInformation { get; set; }
    }
}

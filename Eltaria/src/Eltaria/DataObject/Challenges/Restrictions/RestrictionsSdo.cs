using Newtonsoft.Json;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.JsonConverters.Challenges;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Challenges.Restrictions
{
    /// <summary>
    /// The custom converter handles the polymorphic restriction subclasses when reading JSON.
    /// </summary>
    [JsonConverter(typeof(ChallengeRestrictionConverter))]
    public class ChallengeRestrictionSdo
    {
        /// <summary>
        /// L'id du challenge auquel cette restriction s'attache.
        /// </summary>
        public Guid ChallengeId { get; set; }

        /// <summary>
        /// Type correspondant à la restrictio de chaine <see cref="ChallengeChannelRestrictionSdo"/>
        /// ou bien la restriction de réseau social <see cref="ChallengeSocialNetworkRestrictionSdo"/>.
        /// </summary>
        public ChallengeRestrictionTypeSdo Type { get; set; }

        /// <summary>
        /// Titre de la restriction.
        /// </summary>
        public string? Title { get; set; }
    }

    /// <summary>
    /// SDO de la restriction de campagne au sein d'un challenge.
    /// </summary>
    public class ChallengeCampaignRestrictionSdo : ChallengeRestrictionSdo
    {
        /// <summary>
        /// Le type d'une campagne restreignant le challenge.
        /// </summary>
        public TypeCampaignSdo CampaignType => CampaignName.ToEnumSafe(TypeCampaignSdo.None, true);

        /// <summary>
        /// Nom de la campagne restreignant le challenge.
        /// </summary>
        public string? CampaignName { get; set; }
    }

    /// <summary>
    /// SDO de la restriction de chaîne au sein d'un challenge.
    /// </summary>
    public class ChallengeChannelRestrictionSdo : ChallengeRestrictionSdo
    {
        /// <summary>
        /// Id de la chaine via laquelle une action doit être réalisée.
        /// </summary>
        public Guid ChannelId { get; set; }
        /// <summary>
        /// Nom de la chaine via laquelle une action doit être réalisée.
        /// </summary>
        public string? ChannelName { get; set; }
    }

    /// <summary>
    /// SDO de la restriction de version mobile au sein d'un challenge.
    /// </summary>
    public class ChallengeMobileRestrictionSdo : ChallengeRestrictionSdo
    { }

    /// <summary>
    /// SDO de la restriction de réseau social au sein d'un challenge.
    /// </summary>
    public class ChallengeSocialNetworkRestrictionSdo : ChallengeRestrictionSdo
    {
        /// <summary>
        /// Id du Réseau social via lequel une action doit être réalisée.
        /// </summary>
        public Guid SocialNetworkId { get; set; }
        /// <summary>
        /// Type de réseau social via lequel une action doit être réalisée.
        /// </summary>
        public SocialNetworkNameSdo SocialNetworkType
            => SocialNetworkName.ToEnumSafe(SocialNetworkNameSdo.none, true);
        /// <summary>
        /// Nom de réseau social via lequel une action doit être réalisée.
        /// </summary>
        public string? SocialNetworkName { get; set; }

        /// <summary>
        /// Le nom tel qu'affiché dans l'admin
        /// </summary>
        public string? SocialNetworkDisplayName { get; set; }
    }
    
    public class ChallengeTargetSocialNetworkRestrictionSdo : ChallengeRestrictionSdo
    {
        /// <summary>
        /// Id du Réseau social via lequel une action doit être réalisée.
        /// </summary>
        public Guid SocialNetworkId { get; set; }
        /// <summary>
        /// Type de réseau social via lequel une action doit être réalisée.
        /// </summary>
        public SocialNetworkNameSdo SocialNetworkType
            => SocialNetworkName.ToEnumSafe(SocialNetworkNameSdo.none, true);
        /// <summary>
        /// Nom de réseau social via lequel une action doit être réalisée.
        /// </summary>
        public string? SocialNetworkName { get; set; }

        /// <summary>
        /// Le nom tel qu'affiché dans l'admin
        /// </summary>
        public string? SocialNetworkDisplayName { get; set; }
    }
}

/*
 * Holds paid media settings as a client sends them and flattens them through ToPaidMediaSettingSdo
 * into the currency code plus one price per social network.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System.Collections.Generic;
    using System.Linq;
    using Eltaria.DataObject.Company.CopSettings;
    using Eltaria.DataObject.Stats.PaidMedia;
    using Eltaria.DataObject.StatsV2;

    public class PaidMediaSettingsConfig
    {
        public PaidMediaCurrencySdo Currency { get; set; }
        public List<PaidMediaCurrencySdo> AvailableCurrencies { get; set; }
        public IEnumerable<SocialNetworkInfos> SocialNetworksInfos { get; set; }

        /// <summary>
        /// Currency and SocialNetworksInfos must both be set before this is called, because both
        /// are read without a null check.
        /// </summary>
        public PaidMediaSettingsSdo ToPaidMediaSettingSdo()
        {
            return new PaidMediaSettingsSdo
            {
                Currency = Currency.Code,
                FbPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.facebook),
                LkPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin),
                TwPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.twitter),
                VkPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.vkontakte),
                XiPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.xing)
            };
        }

        private double GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo socialNetwork)
        {
            // A network with no entry gets a price of 0, and when entries repeat the first match
            // wins. For example, with facebook at 2.5 and no linkedin entry, FbPrice is 2.5 and
            // LkPrice is 0.
            return SocialNetworksInfos.FirstOrDefault(p => p.SocialNetwork == socialNetwork)?.Price ?? 0;
        }
    }
}

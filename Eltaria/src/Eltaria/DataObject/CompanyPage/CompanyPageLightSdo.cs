/*
 * Light description of a social account or company page, with helpers that classify it.
 * IsMyAccount is the base test, and EqualsByIdOrKey, IsCopPageItem and IsCompanyPage all build on
 * it, so a change to it shifts all of them. SoaId and SomId are left out of JSON.
 */
using Eltaria.DataObject.Social.SocialNetwork;
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.SocialNetwork;
namespace Eltaria.DataObject.CompanyPage
{
    public class CompanyPageLightSdo
    {
        public CompanyPageLightSdo()
        {

        }
        public String Network { get; set; }
        public String Id { get; set; }
        public String Text { get; set; }
        public String AccountPictureUrl { get; set; }
        public String Key { get; set; }
        public String AccountLink { get; set; }

        public UserAccountTypeSdo AccountType { get; set; }

        [JsonIgnore]
        public Guid? SoaId { get; set; }

        [JsonIgnore]
        public Guid? SomId { get; set; }

        public bool IsMyAccount()
        {
            // Either test is enough: the literal id "myAccount" or the MyAccount account type.
            return Id == "myAccount" || AccountType == UserAccountTypeSdo.MyAccount;
        }

        public SocialNetworkNameSdo GetNetwork()
        {
            // When parsing gives null, the network falls back to none.
            return SocialNetworkNameExtensionSdo.ToEnumSafeSdo<SocialNetworkNameSdo>(Network, true) ?? SocialNetworkNameSdo.none;
        }

        public bool EqualsByIdOrKey(string idOrKey)
        {
            // Key is only checked for the user's own account; other items match by Id alone, so a
            // page whose Key equals idOrKey but whose Id differs returns false.
            return Id == idOrKey || (IsMyAccount() && Key == idOrKey);
        }

        public bool IsCopPageItem()
        {
            return !IsMyAccount() && AccountType == UserAccountTypeSdo.CompanyPage;
        }
        public bool IsCompanyPage(string accountId)
        {
            // Needs both a company page type and a match; own-account items always return false,
            // because IsCopPageItem rejects them first.
            return IsCopPageItem() && EqualsByIdOrKey(accountId);
        }
    }
}

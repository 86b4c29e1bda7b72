/*
 * Identifies how a user gets access: the platform's own form, code or app flows, external SSO or
 * directory providers, social network logins, or custom providers.
 */
namespace Eltaria.DataObject.AuthAndRegister
{
    public enum AccessProviderTypeSdo
    {
        None = 0,

        EltariaByForm = 1,
        EltariaByCode = 2,
        EltariaBackOffice = 3,
        EltariaDirectRegistration = 4,
        EltariaByBiometrics = 5,
        EltariaForBrandedApps = 6,
        EltariaForSPA = 7,

        OpenIdConnect = 100,
        Yammer = 101,
        Saml = 102,
        Salesforce = 103,
        SharePoint = 104,
        ObdelioSso = 105,
        GoogleSso = 106,
        Adfs = 108,
        Oidc = 109,

        LinkedIn = 1001,
        Facebook = 1002,
        Twitter = 1003,
        Google = 1004,
        Instagram = 1005,
        Xing = 1006,
        VKontakte = 1007,
        Viadeo = 1008,
        TwitterV1  = 1009,
        Tiktok = 1010,

        /// <summary>
        /// Values are grouped in numeric bands rather than by declaration order, and the members
        /// below slot back into them, e.g. OpenEltariaForm 8 beside the own flows, AzureAd 110
        /// among SSO providers and Apple 1014 among social networks.
        /// </summary>
        Custom = 2000,
        GarvivioSso = 2001,
        OpenEltariaForm = 8,
        OpenEltariaKey = 9,
        Token = 10,
        AzureAd = 110,
        ActiveDirectory = 111,
        WorkGroup = 112,
        InstagramBusiness = 1011,
        WeChat = 1012,
        Weibo = 1013,
        Apple = 1014,
        Qone18 = 2002
    }
}

/*
 * Declares the social network name enum and a three-state company page enum. Network members mix
 * lower and Pascal case, and ToString returns that exact spelling. Values are explicit from
 * youtube onward and leave gaps, so code must not assume a dense range 0 to N; Enum.IsDefined is
 * the way to check a raw number.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.SocialNetwork
{
    /// <summary>
    /// tu files in app german issue created to renome wechat....
    /// </summary>
    public enum SocialNetworkNameSdo // 30
    {
        /// <summary>
        /// twitter through instagram take implicit values 0 to 7, so reordering them changes their
        /// numbers.
        /// </summary>
        twitter,
        facebook,
        linkedin,
        yammer,
        google,
        rss,
        eltaria,
        instagram,
        /// <summary>
        /// Numbering jumps from 7 to 9 here; the value 8 matches no member.
        /// </summary>
        youtube = 9,
        livetimeline = 10,

        /// <summary>
        /// Display names give vkontakte the label VK and renlaromediacenter the label BMC; other
        /// members have no Display name.
        /// </summary>
        [Display(Name = "VK")]
        vkontakte = 11,

        [Display(Name = "BMC")]
        renlaromediacenter = 12,

        salesforce = 13,
        viadeo = 14,
        slideshare = 15,
        office365 = 16,
        adfs = 17,
        sharepoint = 18,
        pinterest = 19,
        curata = 20,
        xing = 21,
        none = 22,
        saml = 23,
        ratpsso = 24,
        openidconnect = 25,
        eltariabackoffice = 27,
        scoopit = 28,
        wechat = 29, // a garder mais ne sert à rien car on regroupe tout le chat
        feedly = 30,
        engiesso = 31,
        googlesso = 32,
        facebookworkplace = 34,
        twitterhashtag = 35,
        oidc = 36,
        teams = 37,
        slack = 38,
        vimeo = 39,
        mail = 40,
        whatsapp = 41,
        webhook = 42,
        nativemobile = 50,
        cms = 51,
        microsoftsearch = 52,
        twilio = 53,
        tiktok = 54,
        snapchat = 55,
        oneDrive = 56,
        podcast = 57,
        /// <summary>
        /// custom is 1000 though declared mid-list; declaration order does not affect explicit
        /// values, and the members after it continue at 58 up to MainSocial at 101.
        /// </summary>
        custom = 1000,
        AdMob = 58,
        AppFacebook = 59,
        Baidu = 60,
        Blogger = 61,
        Bluesky = 62,
        Campaign = 63,
        Dailymotion = 64,
        Echo = 65,
        EchoBoost = 66,
        EditoPost = 67,
        EltariaBlog = 68,
        EltariaLinks = 69,
        EltariaPostImage = 70,
        EltariaSearch = 71,
        EltariaShareCaseStudy = 72,
        Eltaria_Test = 73,
        FBPageDefault = 74,
        FacebookRetroCompatibility = 75,
        Generic = 76,
        GoogleDisplayAd = 77,
        GooglePlusBrand = 78,
        GoogleRss = 79,
        HardCoded1Twitter = 80,
        HardCoded3Eltaria = 81,
        HardCoded6Shopping = 82,
        Mastodon = 83,
        Media = 84,
        Medium = 85,
        Newsfeed = 86,
        PostOnEltariaWall = 87,
        QqZone = 88,
        RealAnalytics = 89,
        Reddit = 90,
        SPECIAL = 91,
        Site = 92,
        Threads = 93,
        Twitch = 94,
        VoIS = 95,
        Wattpad = 96,
        Weibo = 97,
        WordPress = 98,
        EltariaImport = 99,
        GenericNetwork = 100,
        MainSocial = 101
    }

    /// <summary>
    /// Company page permission states: PermissionsMissing 0, PermissionsOkNoCompany 1,
    /// PermissionsOkCompanyOk 2.
    /// </summary>
    public enum CompanyPagesState
    {
        PermissionsMissing,
        PermissionsOkNoCompany,
        PermissionsOkCompanyOk
    }
}

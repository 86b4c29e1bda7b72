using System.ComponentModel;

namespace Eltaria.DataObject.SocialAccount.CompanyPage
{
    public enum SocialAccountCompanyProviderTypeSdo
    {
        /// <summary>
        /// Used by all social networks when no specific type
        /// </summary>
        Default = 0,

        /// <summary>
        /// Special rss where public api are available only for front user and not for webapi (eg. facebook unniversity)
        /// </summary>
        LiveTimeLine = 1,
        /// <summary>
        /// The values from here through 7 are explicit, so they are kept when members are
        /// reordered.
        /// </summary>
        YoutubeChannel = 2,
        YoutubePlaylist = 3,
        TwitterHashtag = 4,
        ScoopItTopic = 5,
        ScoopItSuggestionsEngine = 6,
        Instagram = 7,

        /// <summary>
        /// A company that has at least one deprecated basic Instagram display API push the official id to Eltaria
        /// Instagram graph API is back ...
        /// </summary>
        InstagramFacebookGraphAPI = 8,
        /// <summary>
        /// Instagram Business backend Instagram Business account id (Business Display)
        /// </summary>
        [Description("Instagram should be deleted everywhere")]
        InstagramFacebookBasicDisplayAPI = 9,
    }
}

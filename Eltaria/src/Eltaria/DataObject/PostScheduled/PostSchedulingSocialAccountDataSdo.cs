/*
 * Describes the social account a scheduled post targets: its network, display name, image, link
 * and whether it is a company page.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.PostScheduled
{
    public class PostSchedulingSocialAccountDataSdo
    {
        public SocialNetworkNameSdo SocialNetworkName { get; set; }
        public string DisplayName { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public bool IsCompanyPage { get; set; }

        /// <summary>
        /// This is the only constructor, so every instance must be built with all five values
        /// given.
        /// </summary>
        public PostSchedulingSocialAccountDataSdo(SocialNetworkNameSdo socialNetworkName, string displayName, string image, string link, bool isCompanyPage)
        {
            SocialNetworkName = socialNetworkName;
            DisplayName = displayName;
            Image = image;
            Link = link;

            IsCompanyPage = isCompanyPage;
        }
    }
}

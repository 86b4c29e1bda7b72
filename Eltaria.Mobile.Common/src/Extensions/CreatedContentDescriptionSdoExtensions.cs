using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class CreatedContentDescriptionSdoExtensions
    {
        /// <summary>
        /// The text a share to the network starts with: the tweet text for Twitter when there is
        /// one, else the content's text.
        /// </summary>
        public static string GetPrefill(this CreatedContentDescriptionSdo description, SocialNetworkNameSdo targetNetwork)
        {
            if (targetNetwork == SocialNetworkNameSdo.twitter && !string.IsNullOrWhiteSpace(description.TweetText))
            {
                return description.TweetText;
            }

            return description.Text;
        }
    }
}

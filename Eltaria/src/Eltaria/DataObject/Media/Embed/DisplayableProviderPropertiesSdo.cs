/*
 * Wraps a provider account's property dictionary and exposes the user name, picture and profile
 * link shown for that account, with per-provider rules for the link.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System.Collections.Generic;

    public class DisplayableProviderPropertiesSdo
    {
        private readonly EmbedMediaProviderSdo _embedMediaProviderSdo;

        public DisplayableProviderPropertiesSdo(Dictionary<string, string> properties, EmbedMediaProviderSdo embedMediaProviderSdo)
        {
            this.Properties = properties;
            this._embedMediaProviderSdo = embedMediaProviderSdo;
        }

        public string AccountUserName => this.GetProp("userName");

        public string AccountPicture => this.GetProp("userPicture");

        /// <summary>
        /// YouTube gets a fixed playlists page and never reads the dictionary; every other provider
        /// reads userProfileLink through GetProp.
        /// </summary>
        public string AccountLink => this._embedMediaProviderSdo switch
        {
            EmbedMediaProviderSdo.Youtube => "https://www.youtube.com/view_all_playlists",
            _ => this.GetProp("userProfileLink"),
        };

        public Dictionary<string, string> Properties { get; set; }

        private string GetProp(string propName)
        {
            // A missing dictionary or key yields an empty string, not null.
            var result = this.Properties?.ContainsKey(propName) == true ? this.Properties[propName] : string.Empty;
            // For Vimeo the stored path is made absolute: "/users/42" becomes the Vimeo site root
            // followed by "/user42"; an absent key leaves just the site root.
            if (this._embedMediaProviderSdo == EmbedMediaProviderSdo.Vimeo && propName == "userProfileLink")
            {
                return "https://vimeo.com" + (result ?? "").Replace("users/", "user");
            }

            return result;
        }
    }
}

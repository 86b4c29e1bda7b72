/*
 * Serves the moderation texts from the Strings.Moderation resources in the current UI culture.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class Moderation
    {
        private static string GetString(string value) => Strings.Moderation.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture); 

        /// <summary>
        /// The property is TxtBadTerms, but the key it reads is TxtBadTermsLabel.
        /// </summary>
        public static string TxtBadTerms => GetString("TxtBadTermsLabel");
        public static string TxtTitleLabel => GetString("TxtTitleLabel");
        public static string TxtDescriptionLabel => GetString("TxtDescriptionLabel");        
        public static string TxtShareLabel => GetString("TxtShareLabel");
    }
}

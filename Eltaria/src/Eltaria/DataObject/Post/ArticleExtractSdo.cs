/*
 * Holds text extracted from an article in several forms, and GetText picks the first non-blank one
 * in order of richness. CanUseDesc, true by default, decides whether the description and title may
 * serve as fallbacks, and CanUseDescFunc derives such a flag from a URL host.
 */
namespace Eltaria.DataObject.Post
{
    using System;

    public class ArticleExtractSdo : ICloneable
    {
        public bool CanUseDesc { get; set; } = true;

        public string Title { get; set; }

        public string Description { get; set; }

        public string Text { get; set; }

        public string Html { get; set; }

        public string TranslationCulture { get; set; }

        public ArticleExtractKeywordSdo[] Keywords { get; set; }

        public string ProviderName { get; set; }

        public string ProviderDisplay { get; set; }

        /// <summary>
        /// The Keywords array is assigned by reference, so the clone and the original share the
        /// same array and keyword objects.
        /// </summary>
        public object Clone()
        {
            return new ArticleExtractSdo
            {
                Description = this.Description,
                Html = this.Html,
                Text = this.Text,
                Title = this.Title,
                TranslationCulture = this.TranslationCulture,
                CanUseDesc = this.CanUseDesc,
                ProviderDisplay = this.ProviderDisplay,
                Keywords = this.Keywords
            };
        }

        /// <summary>
        /// Preference order is Html, then Text, then Description when CanUseDesc is set, then Title
        /// when CanUseDesc is set, otherwise null.
        /// </summary>
        public string GetText()
        {
            if (!string.IsNullOrWhiteSpace(this.Html))
            {
                return Html;
            }

            if (!string.IsNullOrWhiteSpace(this.Text))
            {
                return Text;
            }

            if (this.CanUseDesc && !string.IsNullOrWhiteSpace(this.Description))
            {
                return Description;
            }

            // Title is returned without a blank check. Example: with Html, Text and Description
            // blank and CanUseDesc false, the result is null.
            return this.CanUseDesc ? Title : null;
        }

        public static bool CanUseDescFunc(string urlHost) => urlHost?.ToLowerInvariant() != "vimeo.com";
    }
}

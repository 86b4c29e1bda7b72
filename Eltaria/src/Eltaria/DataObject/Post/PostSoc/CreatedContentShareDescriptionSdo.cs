/*
 * Describes shared content with a title, text, cropped image URL and a prefill text that can be
 * trimmed to a length.
 */
using System;

namespace Eltaria.DataObject.Post.PostSoc
{
    public class CreatedContentShareDescriptionSdo
    {
        public Guid PscId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string ImageUrlCrop { get; set; } // Must have a Crop aspect
        public string PrefillText { get; set; }

        /// <summary>
        /// Cuts PrefillText to its first maxChars characters, but only when it is not blank and is
        /// longer than that. For example, 300 characters with maxChars 280 keeps 280. The method
        /// returns the same instance so calls can be chained.
        /// </summary>
        public CreatedContentShareDescriptionSdo HandlePrefillTextMaxChars(int maxChars)
        {
            if (!string.IsNullOrWhiteSpace(PrefillText) && PrefillText.Length > maxChars)
                PrefillText = PrefillText.Substring(0, maxChars);

            return this;
        }
    }
}

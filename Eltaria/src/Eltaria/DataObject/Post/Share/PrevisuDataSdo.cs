/*
 * Link preview data with a check of whether a tile preview matches the preview of a URL, and a
 * step that caps title and description lengths.
 */
using Eltaria.DataObject.Extensions;
using System;

namespace Eltaria.DataObject.Post.Share
{
    public class PrevisuDataSdo
    {
        private int TitleMaxLength = 250;
        private int DescMaxLength = 700;

        public string Title;
        public string Description;
        public string Image;
        public string Caption { get; set; }
        public Guid? PostSocContentId { get; set; }

        public bool? IsPostAsYourOwn { get; set; }

        /// <summary>
        /// True only when title, description and image are all null, empty or whitespace. Caption
        /// is ignored.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrWhiteSpace(Title) && string.IsNullOrWhiteSpace(Description)
                                                        && string.IsNullOrWhiteSpace(Image);
            }
        }

        /// <summary>
        /// this is the tile preview and urlData the URL preview, and urlData is dereferenced. When
        /// checkImg is set, an image mismatch fails at once.
        /// </summary>
        public bool TileIsSameAsUrlInfos(PrevisuDataSdo urlData, bool checkImg, bool checkDesc, string shortenerDomain, bool checkTitle)
        {
            PrevisuDataSdo tilePreviewData = this;

            if (checkImg && tilePreviewData.Image != urlData.Image)
                return false;

            // First path: each checked text of urlData must equal the tile's or be a truncated
            // form of it. The caption rule then decides the result directly, so a caption mismatch
            // returns false without trying the second path.
            if ((!checkTitle || IsSameText(canBeTruncated: true, tilePreviewData.Title, urlData.Title))
                && (!checkDesc || IsSameText(canBeTruncated: true, tilePreviewData.Description, urlData.Description)))
                return !string.IsNullOrWhiteSpace(Caption) && shortenerDomain == Caption || Caption == urlData.Caption;

            // Second path: the tile description stands in for the URL title. Example: tile
            // description "Big news today" matches URL title "Big news...", because "Big news" is
            // a prefix of it.
            if ((checkTitle == false || string.IsNullOrWhiteSpace(tilePreviewData.Title))
                && (checkDesc == false || string.IsNullOrWhiteSpace(urlData.Description))
                && !string.IsNullOrWhiteSpace(tilePreviewData.Description)
                && IsSameText(canBeTruncated: true, tilePreviewData.Description, urlData.Title)
                && (!string.IsNullOrWhiteSpace(Caption) && shortenerDomain == Caption || Caption == urlData.Caption))
                return true;

            return false;
        }

        /// <summary>
        /// With truncation allowed, maybeTruncated minus its last 3 characters must be a prefix of text. For
        /// example, "Hello w..." matches "Hello world". A maybeTruncated of 3 characters or fewer only
        /// matches when equal.
        /// </summary>
        private static bool IsSameText(bool canBeTruncated, string text, string maybeTruncated)
        {
            if (text == maybeTruncated)
                return true;

            if (!canBeTruncated)
                return false;

            string full = text ?? "";
            string truncated = maybeTruncated ?? "";

            return truncated.Length > 3 && full.StartsWith(truncated.Substring(0, truncated.Length - 3));
        }

        /// <summary>
        /// Only over-limit texts are cut. A null text is left alone, since the lifted length
        /// comparison is false.
        /// </summary>
        public void TruncateTexts()
        {
            if (Title?.Length > TitleMaxLength)
                Title = Title.CutStringSdo(TitleMaxLength);

            if (Description?.Length > DescMaxLength)
                Description = Description.CutStringSdo(DescMaxLength);
        }
    }
}

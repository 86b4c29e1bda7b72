/*
 * Describes a LinkedIn PDF document: its title, a link with an expiry time, a page count and one
 * image link per page, serialized with Newtonsoft.Json. Title is written under the JSON key
 * "name". Clone rebuilds the object through the four-argument constructor. Equals compares the
 * content fields but not the expiry time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Social.LinkedIn
{
    public class LinkedInPdfInfosSdo : ICloneable
    {
        public LinkedInPdfInfosSdo() { }

        /// <summary>
        /// Sets only the link and its expiry, so the page count stays at 0 and the image list stays
        /// null.
        /// </summary>
        public LinkedInPdfInfosSdo(string pdfUrl, DateTime pdfUrlExpiresAt)
        {
            PdfUrl = pdfUrl;
            PdfUrlExpiresAt = pdfUrlExpiresAt;
        }

        public LinkedInPdfInfosSdo(string pdfUrl, int pagesCount, List<string> images, DateTime pdfUrlExpiresAt)
        {
            PdfUrl = pdfUrl;
            PdfPagesCount = pagesCount;
            PdfPagesImagesUrl = images;
            PdfUrlExpiresAt = pdfUrlExpiresAt;
        }

        [JsonProperty("name")]
        public string Title { get; set; }

        [JsonProperty("pdfUrl")]
        public string PdfUrl { get; set; }

        [JsonProperty("pdfUrlExpiresAt")]
        public DateTime PdfUrlExpiresAt { get; set; }

        [JsonProperty("pdfPagesCount")]
        public int PdfPagesCount { get; set; }

        [JsonProperty("pdfPagesImagesUrl")]
        public List<string> PdfPagesImagesUrl { get; set; }

        /// <summary>
        /// The image list is handed to the constructor as the same List instance, so adding to the
        /// clone's list also changes the original's.
        /// </summary>
        public object Clone()
        {
            return new LinkedInPdfInfosSdo(PdfUrl, PdfPagesCount, PdfPagesImagesUrl, PdfUrlExpiresAt)
            {
                Title = Title
            };
        }

        /// <summary>
        /// PdfUrlExpiresAt takes no part in the comparison, so two objects that differ only in
        /// expiry are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as LinkedInPdfInfosSdo;
            if (item == null)
                return false;

            return Title == item.Title &&
                PdfUrl == item.PdfUrl &&
                PdfPagesCount == item.PdfPagesCount &&
                ((PdfPagesImagesUrl == null && item.PdfPagesImagesUrl == null) ||
                    (PdfPagesImagesUrl != null && item.PdfPagesImagesUrl != null &&
                        PdfPagesImagesUrl.Count == item.PdfPagesImagesUrl.Count &&
                            PdfPagesImagesUrl.All(i => item.PdfPagesImagesUrl.Any(it => it.Equals(i)))));
        }
    }
}

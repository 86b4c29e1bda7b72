/*
 * Holds a scraped PDF's URL and page count for LinkedIn, and is cloned and compared by both values
 * together.
 */
using System;

namespace Eltaria.DataObject.Social.LinkedIn
{
    public class LinkedInScrappedPdfInfosSdo : ICloneable
    {
        public LinkedInScrappedPdfInfosSdo() { }

        public LinkedInScrappedPdfInfosSdo(string pdfUrl, int pagesCount)
        {
            PdfUrl = pdfUrl;
            PdfPagesCount = pagesCount;
        }

        public string PdfUrl { get; set; }
        public int PdfPagesCount { get; set; }


        public object Clone()
        {
            return new LinkedInScrappedPdfInfosSdo(PdfUrl, PdfPagesCount);
        }

        public override bool Equals(object obj)
        {
            if (obj is not LinkedInScrappedPdfInfosSdo other)
                return false;
            // Two instances are equal only when both the URL text and the page count match, and a
            // null URL equals only a null URL.
            return PdfUrl == other.PdfUrl && PdfPagesCount == other.PdfPagesCount;
        }
    }
}

/*
 * Holds the result of turning a PDF into images: a success flag, the page count, the image
 * strings, the PDF's URL or media id, and whether an exception occurred.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Media.Document
{
    public class PdfToImageResultSdo
    {
        public PdfToImageResultSdo(bool success)
        {
            Success = success;
        }

        /// <summary>
        /// Leaves Success false and Images null until they are set.
        /// </summary>
        public PdfToImageResultSdo()
        {          
        }

        public bool Success { get; set; }
        public int TotalPages { get; set; }
        public List<string> Images { get; set; }
        public string PdfUrl { get; set; }
        public Guid? PdfMediaId { get; set; }
        public bool GotException { get; set; }
    }
}

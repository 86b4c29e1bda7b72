/*
 * Extends the embed media response with two mobile URL fields, one for previewing and one for
 * preview insights.
 */
using System;

using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaLibraryMobileGetEmbedMediaResponse : MediaLibraryGetEmbedMediaResponse
    {
        public MediaLibraryMobileGetEmbedMediaResponse() : base()
        { }

        /// <summary>
        /// Hands the embed to the base constructor; both mobile URLs stay null until set.
        /// </summary>
        public MediaLibraryMobileGetEmbedMediaResponse(MediaLibEmbedMediaSdo embed) : base(embed) {
        }

        public String MobilePreviewUrl { get; set; }

        public String MobilePreviewInsightsUrl { get; set; }
    }
}

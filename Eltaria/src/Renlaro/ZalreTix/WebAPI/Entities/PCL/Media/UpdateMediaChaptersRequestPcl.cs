/*
 * Serializable request carrying a list of chapters to save for a media item.
 */
using Eltaria.DataObject.Media.Embed;
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaChaptersRequestPcl
    {
        public List<MediaChapterSdo> Chapters { get; set; }
        
        /// <summary>
        /// A freshly constructed request has an empty Chapters list rather than null.
        /// </summary>
        public UpdateMediaChaptersRequestPcl()
        {
            Chapters = new List<MediaChapterSdo>();
        }
    }
}

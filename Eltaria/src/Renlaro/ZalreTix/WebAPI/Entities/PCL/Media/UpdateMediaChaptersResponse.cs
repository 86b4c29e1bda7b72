/*
 * Serializable response returning the chapter list of a media item after a chapter update.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media.Embed;
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaChaptersResponse : ControllerResponsePcl
    {
        public List<MediaChapterSdo> Chapters { get; set; }
        
        /// <summary>
        /// Chapters starts as an empty list, so a new response holds no chapters instead of null.
        /// </summary>
        public UpdateMediaChaptersResponse()
        {
            Chapters = new List<MediaChapterSdo>();
        }
    }
}

/*
 * Serializable response returning the text track list of a media item after a text track update.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media.Embed;
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaTextTracksResponse : ControllerResponsePcl
    {
        public List<MediaTextTrackSdo> TextTracks { get; set; }

        /// <summary>
        /// TextTracks starts as an empty list, so a new response holds no tracks instead of null.
        /// </summary>
        public UpdateMediaTextTracksResponse()
        {
            TextTracks = new List<MediaTextTrackSdo>();
        }
    }
}

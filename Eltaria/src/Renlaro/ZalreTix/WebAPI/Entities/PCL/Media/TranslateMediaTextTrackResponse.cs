/*
 * Serializable response giving a translated text track's media id with separate Url and
 * DownloadUrl strings.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class TranslateMediaTextTrackResponse : ControllerResponsePcl
    {
        public Guid MediaId { get; set; }

        public string Url { get; set; }
        
        public string DownloadUrl { get; set; }
    }
}

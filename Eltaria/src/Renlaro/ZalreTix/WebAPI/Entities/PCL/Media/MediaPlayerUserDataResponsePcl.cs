/*
 * Response with per-media user data and a string-to-string player configuration map; it does not
 * extend ControllerResponsePcl.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MediaPlayerUserDataResponsePcl
    {
        public List<MediaPlayerUserDataSdo> Medias { get; set; }

        public Dictionary<string, string> PlayerConfiguration { get; set; }
    }
}

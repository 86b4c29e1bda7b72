/*
 * Groups text track changes by kind: tracks to delete, change state, add and rename, plus one
 * track whose content is replaced.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Media.Embed;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class UpdateMediaTextTracksRequest
    {
        public List<MediaTextTrackSdo> MediaTextTrackDelete { get; set; }
        public List<MediaTextTrackSdo> MediaTextTrackChangeState { get; set; }
        public List<MediaTextTrackSdo> MediaTextTrackAdd { get; set; }
        public List<MediaTextTrackSdo> MediaTextTrackRename { get; set; }
        public MediaTextTrackSdo EditContentFor { get; set; }
        /// <summary>
        /// Replacement content for the EditContentFor track.
        /// </summary>
        public string NewVttContent { get; set; }
    }
}

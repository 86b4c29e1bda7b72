/*
 * Controller response for removing several media from a folder. Its only constructor takes the
 * base's success flag and the media list. RemainingMedias then refers to that same list object,
 * not a copy.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class RemoveMultipleMediaFromFolderResponse : ControllerResponsePcl
    {
        public RemoveMultipleMediaFromFolderResponse(bool success, List<MediaRemoveFromFolder> medias) : base(success)
        {
            RemainingMedias = medias;
        }

        public List<MediaRemoveFromFolder> RemainingMedias { get; set; }
    }
}

/*
 * Response body carrying a list of media library locks.
 */
using System.Collections.Generic;

using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaLibraryLockInfoResponse
    {
        public IList<MediaLockSdo> Locks { get; set; }
    }
}

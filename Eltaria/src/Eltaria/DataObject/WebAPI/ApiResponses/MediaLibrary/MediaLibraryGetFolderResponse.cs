/*
 * Response body returning media library folders wrapped with authorization data, plus a count that
 * is set separately from the list.
 */
using System.Collections.Generic;

using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaLibraryGetFolderResponse
    {
        public IList<MediaLibFolderAuthorizationWrapperSdo> Folders { get; set; }
        public int FolderCount { get; set; }
    }
}

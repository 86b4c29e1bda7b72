/*
 * Response body returning media library folders after an update, built on the shared controller
 * response type.
 */
using System.Collections.Generic;

using Eltaria.DataObject.MediaLibrary;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaLibraryUpdateFolderResponse : ControllerResponsePcl
    {
        public IList<MediaLibFolderAuthorizationWrapperSdo> Folders { get; set;}

        /// <summary>
        /// Stores the given list as is, with no copy or null check; the base constructor always
        /// receives true.
        /// </summary>
        public MediaLibraryUpdateFolderResponse(IList<MediaLibFolderAuthorizationWrapperSdo> folders) : base(true)
        {
            this.Folders = folders; 
        }
    }
}

/*
 * Response telling whether an embedded media item can be shared.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Newtonsoft.Json;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaLibraryGetEmbedMediaResponse : ControllerResponsePcl
    {
        public MediaLibraryGetEmbedMediaResponse()
        {

        }

        /// <summary>
        /// Copies only IsShareable from embed and passes true to the base. A null embed throws
        /// NullReferenceException, and the parameterless constructor leaves IsShareable false.
        /// </summary>
        public MediaLibraryGetEmbedMediaResponse(MediaLibEmbedMediaSdo embed):base(true)
        {
            IsShareable = embed.IsShareable;
        }

        public bool IsShareable { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    /// <summary>
    /// Data sent when an upload finishes. GroupId is the temporary group, and the final group is
    /// set by updating the metadata.
    /// </summary>
    public class FineUploaderUploadCompleteRequest
    {
        /// <summary>
        /// Guid du group acces publique et provisoire<para/>Pour le groupe final définitif, passer par la mise à jours des métadata de l'élément
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        /// Blog name de la vidéo
        /// </summary>
        public string Blob { get; set; }

        /// <summary>
        /// Id de la vidéo
        /// </summary>
        public Guid Uuid { get; set; }

        /// <summary>
        /// Nom de la vidéo
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Size of the uploaded file as a long, so files over 2 GB fit.
        /// </summary>
        public long FileSize { get; set; }


        /// <summary>
        /// Trousseau json des metadata de la vidéo
        /// </summary>
        public Dictionary<string, string> FileMetas { get; set; }
    }
}

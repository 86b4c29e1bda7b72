using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.Media
{
    public class GetMediaEmbedResponsePcl : ControllerResponsePcl
    {
        // Trouvé dans MediaDrive en fonction du copId et de mediaId
        public Guid MediaId { get; set; }

        // Obligatoire
        public Guid CopId { get; set; }

        public bool Found { get; set; }
        public string Provider { get; set; }

        // Permalink de la company
        public string CompanyPermalink { get; set; }

        // Embed Media is on or off
        public bool IsMediaEmbedActive { get; set; }
        public string MediaState { get; set; }

        // Media is anonymized
        public bool IsMediaAnonymized { get; set; }
        /// <summary>
        /// MediaEmbedId is separate from MediaId. Both are non-nullable and read Guid.Empty when
        /// not set.
        /// </summary>
        public Guid MediaEmbedId { get; set; }

        public bool HasPosts { get; set; }
        public bool HasActivePosts { get; set; }

        //Used for EmbedMedia for Gallery
        public List<Guid> PotIds { get; set; } = new List<Guid>();

        public string CompanyName { get; set; }
        public bool IsFromMediaDrive { get; set; }
        public string CompanyPaymentType { get; set; }
        public DateTime? CompanyClientCreationDate { get; set; }
        public DateTime? CompanyClientLastUpdate { get; set; }
    }
}

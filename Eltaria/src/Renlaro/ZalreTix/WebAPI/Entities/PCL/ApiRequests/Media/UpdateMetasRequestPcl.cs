using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    /// <summary>
    /// Requete utiliser pour la modification des metadata<para/>
    /// </summary>
    public class UpdateMetasRequestPcl
    {
        /// <summary>
        /// Guid de la vidéo
        /// </summary>
        public Guid MedId { get; set; }

        /// <summary>
        /// Json serialisé des modifications des meta
        /// </summary>
        public string FileMetas { get; set; }

    }
}

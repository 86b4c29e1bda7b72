using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Bookmark
{
    /// <summary>
    /// Pour les favoris v2
    /// </summary>
    public class AddBookmarkRequestPcl
    {
        /// <summary>
        /// Id de la pot id a mettre en favoris
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Optionnel, informe la requete que le pot_id appartient a un channel
        /// </summary>
        public Guid? ChannelId { get; set; }
    }
}

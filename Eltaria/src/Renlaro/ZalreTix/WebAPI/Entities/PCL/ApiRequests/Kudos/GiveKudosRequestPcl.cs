using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Requete pour créer un kudo
    /// </summary>
    public class GiveKudosRequestPcl
    {
        /// <summary>
        /// Liste des utilisateurs à qui le kudos est envoyé<para/>Si ce parametre contient plus d'un utilisateur et que la correspond est automatiquement sélectionné
        /// </summary>
        public List<Guid> UserIds { get; set; }

        /// <summary>
        /// Message du kudos
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// True si le kudos est private
        /// </summary>
        public bool IsPrivate { get; set; }

        /// <summary>
        /// Points given with this kudos.
        /// </summary>
        public int BonuslyPoints { get; set; }
        /// <summary>
        /// The largest number of points allowed for one kudos.
        /// </summary>
        public int MaxPointsBonuslyKudos { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ActionCustom
{
    /// <summary>
    /// Requete automatiquement genere pour la recup de la liste des users dans le cadre du débloquage de badges Custom
    /// </summary>
    public class UserActionCustomRequestPcl
    {
        /// <summary>
        /// Nombre d'item que l'on souhaite sur une page
        /// </summary>
        [Range(1, 50)]
        public int Count { get; set; } = 50;

        /// <summary>
        /// page de resultat
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// string de search
        /// </summary>
        public string Searchstr { get; set; } = "";

        /// <summary>
        /// Right List Audience Member Filter<para/>
        /// id de l'AudienceSssId qui permet de filtrer la liste des users dans les AudienceMembers
        /// </summary>
        public Guid? AudienceId { get; set; }
    }
}

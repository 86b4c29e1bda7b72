using System;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Comments;
using Eltaria.DataObject.Filtering;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Comments
{
    /// <summary>
    /// Requete pour récuperer la liste des commentaire sur la partie mediatech
    /// </summary>
    public class CommentsListPcl
    {
        /// <summary>
        /// Permet de filtrer les resultats via un filtre sur les dates
        /// </summary>
        public TemporalFilterTypeSdo FilterType { get; set; } = TemporalFilterTypeSdo.Today;

        /// <summary>
        /// Flag pour desirer avoir l'ordre décroissant
        /// </summary>
        public bool OrderByDesc { get; set; }

        /// <summary>
        /// La manière de trie voulu
        /// </summary>
        public CommentOrderByTypeSdo OrderByType { get; set; } = CommentOrderByTypeSdo.Sentiment;

        /// <summary>
        /// Indice de la page voulue
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// Nombre d'éléments voulu par page
        /// </summary>
        [Range(1, 200)]
        public int NbPerPage { get; set; } = 20;
    }
}

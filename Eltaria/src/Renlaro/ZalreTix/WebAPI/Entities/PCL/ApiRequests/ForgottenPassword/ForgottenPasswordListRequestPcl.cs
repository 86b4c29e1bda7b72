using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ForgottenPassword
{
    /// <summary>
    /// Paged list of forgotten password entries.
    /// </summary>
    public class ForgottenPasswordListRequestPcl
    {

        /// <summary>
        /// Caps Count at 50 and leaves Page and Searchstr unchanged. The default of 50 already
        /// equals the cap.
        /// </summary>
        public void Valid()
        {
            Count = Math.Min(Count, 50);
        }

        /// <summary>
        /// Nombre d'items par page
        /// </summary>
        public int Count { get; set; } = 50;

        /// <summary>
        /// Page de résultat
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// Chaine de recherche
        /// </summary>
        public string Searchstr { get; set; } = "";
    }
}

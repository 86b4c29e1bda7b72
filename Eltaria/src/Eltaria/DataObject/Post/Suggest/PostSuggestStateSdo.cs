using System.ComponentModel;

namespace Eltaria.DataObject.Post.Suggest
{
    /// <summary>
    /// Récupéré via webhook par json API
    /// </summary>
    public enum PostSuggestStateSdo
    {
        /// <summary>
        ///  Tout juste créé mais pas encore vu (partageable = true)
        /// </summary>
        Suggested,
    
        /// <summary>
        /// Déjà préparé/archivé donc n'est plus partageable
        /// </summary>
        Accepted,
        
        /// <summary>
        /// ex: article déplait/posté par un autre collaborateur	partageable = false
        /// </summary>
        Refused,
        
        /// <summary>
        /// ex: old article, out of scope	partageable = false
        /// </summary>
        Expired,
        
        /// <summary>
        /// ex: à regarder plus tard (à implementer)	nest pas partageable (forme archivée)
        /// </summary>
        Bookmarked
    }
}

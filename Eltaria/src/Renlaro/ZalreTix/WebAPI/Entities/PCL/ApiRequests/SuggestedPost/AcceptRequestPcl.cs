namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SuggestedPost
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class AcceptRequestPcl
    {
        /// <summary>
        /// The post being accepted. A non-empty Channels list marks the request as a direct
        /// publish.
        /// </summary>
        public Guid PotId { get; set; }
        public List<Guid> Channels { get; set; }

        /// <summary>
        /// On l'utilise pour identifier une publication directe
        /// Ceci ne devrait pas etre necessaire, mais le fonctionnement de validation éditorial est particulier
        /// il est heureux de savoir si on publie en direct en une seule requête ou si on veut envoyer à des gens
        /// </summary>
        public bool IsDirectPublish => GetChannels()?.Any() == true;

        public List<Guid> GetChannels()
        {
            // Null or missing Channels yield an empty list, so callers can enumerate the result
            // without a null check; the list is new on each call, so adding to it does not set
            // Channels.
            return Channels ?? new List<Guid>();
        }
    }
}

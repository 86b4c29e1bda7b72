using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation
{
    /// <summary>
    /// Requête de demande d'envoi des invitations par fichier
    /// </summary>
    public class SendFromFileRequest
    {
        /// <summary>
        /// Id du processus. Correspond à l'id de la queue contenant les informations sauvées pour l'imports des invitations
        /// </summary>
        public Guid ProcessId { get; set; }
    }
}

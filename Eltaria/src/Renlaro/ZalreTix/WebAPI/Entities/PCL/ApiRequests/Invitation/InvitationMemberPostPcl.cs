using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation
{
    /// <summary>
    /// Requete d'une invitation
    /// </summary>
    public class InvitationMemberPostPcl
    {
        /// <summary>
        /// Email à qui envoyé l'invitation
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Flag indiquant si l'invitation est faite via le global. Si false : Channel active
        /// </summary>
        [Obsolete("Ne plus utiliser ce paramètre, si on est sur les invitations en mode user on utilise le UserInvitationsController. Si on est sur les invitations en mode admin on utilise AdminInvitationsController")]
        public bool IsAdminInvitation { get; set; }
    }
}

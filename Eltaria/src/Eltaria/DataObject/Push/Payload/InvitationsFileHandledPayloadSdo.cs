/*
 * Plain data holder reporting, for one user, how many invitations were sent, resent and failed.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public sealed class InvitationsFileHandledPayloadSdo
    {
        public Guid UserId { get; set; }
        public int NbSentInvitations { get; set; }
        public int NbResentInvitations { get; set; }
        public int NbErrors { get; set; }
    }
}

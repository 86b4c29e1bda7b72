/*
 * Maps a bare invitation status to its popup label from the same resource strings as the
 * invitation-level label. The membership flag, validation date and inviter are passed in as
 * arguments, and an unknown status gives an empty string.
 */
using System;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.EmbeddedResources;
namespace Eltaria.Mobile.Common.Extensions
{
    public static class InvitationStatusSdoExtensions
    {
        public static string GetStatusPopupLabel(this InvitationStatusSdo status, bool isAlreadyMember, DateTime validationDate, string userFrom)
        {
            string invitationStatus;
            switch (status)
            {
                case InvitationStatusSdo.Sent:
                    invitationStatus = Invitations.TxtSentInvitationLabel;
                    break;

                case InvitationStatusSdo.PENDING:
                    invitationStatus = Invitations.TxtPendingInvitationLabel;
                    break;

                case InvitationStatusSdo.ACCEPTED:
                    invitationStatus = Invitations.TxtAcceptedInvitationLabel;
                    break;

                case InvitationStatusSdo.CANCELED:
                    // The date is used as passed, with no local-time conversion, and is printed
                    // with the full date and short time pattern "f" of the current culture.
                    invitationStatus = isAlreadyMember ? 
                        string.Format(Invitations.TxtCancelledInvitationAlreadyMemberLabel, userFrom, validationDate.ToString("f")) : 
                        Invitations.TxtCancelledInvitationLabel;
                    break;

                case InvitationStatusSdo.EXPIRED:
                    invitationStatus = Invitations.TxtExpiredInvitationLabel;
                    break;

                default:
                    invitationStatus = string.Empty;
                    break;
            }

            return invitationStatus;
        }
    }
}

/*
 * Turns an invitation's status into the localized label shown for it. Each known status maps to a
 * fixed resource string, any other status gives an empty string, and a cancelled invitation for
 * someone already a member gets a formatted message naming the inviter and the validation time.
 */
using System;
using System.Globalization;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class InvitationSdoExtensions
    {
        public static string GetStatusLabel(this InvitationSdo invitation)
        {
            string invitationStatus;
            switch (invitation.Status)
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

                    if (invitation.AlreadyMember)
                    {
                        // A missing validation date falls back to DateTime.MinValue, so the
                        // message still formats. A present date is shifted to the device's local
                        // time before display.
                        var alreadyMemberValidateDate = invitation.AlreadyValidateDate?.ToLocalTime() ?? DateTime.MinValue;

                        // The date text is assembled from culture patterns: month and day ("M"), a
                        // comma, the four-digit year, then the short time ("t"), all in the
                        // current UI culture. The inviter fills placeholder 0 and this text fills
                        // placeholder 1.
                        invitationStatus =
                            string.Format(Invitations.TxtCancelledInvitationAlreadyMemberLabel, invitation.AlreadyInviteUserFrom,
                                alreadyMemberValidateDate.ToString("M", CultureInfo.CurrentUICulture) + ", " +
                                alreadyMemberValidateDate.ToString("yyyy", CultureInfo.CurrentUICulture) + " " +
                                alreadyMemberValidateDate.ToString("t", CultureInfo.CurrentUICulture));
                    }
                    else
                    {
                        invitationStatus = Invitations.TxtCancelledInvitationLabel;
                    }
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

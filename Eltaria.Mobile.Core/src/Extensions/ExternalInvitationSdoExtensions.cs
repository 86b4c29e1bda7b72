/*
 * Maps invitation data objects to item view models for the regular invitation list and the admin
 * invitation list, passing the same optional settings object to every item.
 */
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminInvitations;
using Eltaria.Mobile.Core.ViewModels.Invitations;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ExternalInvitationSdoExtensions
    {
        /// <summary>
        /// Runs the single-item mapping on each invitation and materializes the result with ToList,
        /// so each view model is built once, right away, rather than again on every enumeration.
        /// </summary>
        public static IEnumerable<InvitationItemViewModel> ToViewModels(this IEnumerable<InvitationSdo> invitations, InvitationSettingsSdo? invitationSettings)
        {
            return invitations.Select(i => i.ToViewModel(invitationSettings)).ToList();
        }

        public static InvitationItemViewModel ToViewModel(this InvitationSdo invitation, InvitationSettingsSdo? invitationSettings)
        {
            return new InvitationItemViewModel(invitation, invitationSettings);
        }

        /// <summary>
        /// Works the same way as ToViewModels, but builds admin item view models; the settings may
        /// be null and are passed through unchanged.
        /// </summary>
        public static IEnumerable<AdminInvitationItemViewModel> ToAdminViewModels(this IEnumerable<InvitationSdo> invitations, InvitationSettingsSdo? invitationSettings)
        {
            return invitations.Select(i => i.ToAdminViewModel(invitationSettings)).ToList();
        }

        public static AdminInvitationItemViewModel ToAdminViewModel(this InvitationSdo invitation, InvitationSettingsSdo? invitationSettings)
        {
            return new AdminInvitationItemViewModel(invitation, invitationSettings);
        }
    }
}

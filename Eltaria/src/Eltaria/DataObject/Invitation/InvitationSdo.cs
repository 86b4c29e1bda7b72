/*
 * Carries one invitation's data as settable properties, with no logic of its own. The nullable
 * dates can stay empty, unlike CreateDate. Sendings and ReminderDates are typed by their base
 * classes, so each list can mix the dated subtypes, whose constructors set Type.
 */
using Eltaria.DataObject.Invitation.MailDates;
using Eltaria.DataObject.Invitation.ReminderDates;
using Eltaria.DataObject.User;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// An invitation sent to join the company network, with its sendings and reminders.
    /// </summary>
    public class InvitationSdo
    {
        public Guid Id { get; set; }
        public InvitationTypeSdo Type { get; set; }
        public InvitationStatusSdo Status { get; set; }
        public string TargettedUserEmail { get; set; }
        public UserLightSdo UserFrom { get; set; }
        public bool IsAdminInvitation { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime? SentDate { get; set; }
        public DateTime? AcceptedDate { get; set; }
        public int ResendCount { get; set; }
        public bool AlreadyMember { get; set; }
        public string AlreadyInviteUserFrom { get; set; }
        public DateTime? AlreadyValidateDate { get; set; }
        public bool HasReminderScheduled { get; set; }
        public bool IsReminderCanceled { get; set; }
        /// <summary>
        /// Neither list is initialised here, so both are null on a new instance until a caller
        /// assigns them.
        /// </summary>
        public List<InvitationMailSendingDateSdo> Sendings { get; set; }
        public List<InvitationReminderDateSdo> ReminderDates { get; set; }
    }
}

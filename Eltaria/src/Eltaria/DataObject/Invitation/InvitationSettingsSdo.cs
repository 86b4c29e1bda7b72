namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// The company settings of invitations: when they expire and when reminders go.
    /// </summary>
    public class InvitationSettingsSdo
    {
        public int DaysBeforeExpiration { get; set; }
        public int FirstInvitationReminderDays { get; set; }
        public int SecondInvitationReminderDays { get; set; }
        public int ThirdInvitationReminderDays { get; set; }
    }
}

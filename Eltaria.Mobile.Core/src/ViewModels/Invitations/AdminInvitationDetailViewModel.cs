/*
 * Shows an admin the details of one invitation. PrepareImpl stores the navigation parameter, which
 * carries the invitation and the invitation settings. Initialize then sets every bound property
 * from that parameter in one synchronous pass. Sendings lists the invitation's mail sending dates
 * and StatusLabel comes from the invitation. Two formatted texts describe expiry and reminder
 * timing from the settings, and a flag tied to the invitation status decides whether the security
 * texts are shown.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Eltaria.DataObject.Invitation;
using Eltaria.DataObject.Invitation.MailDates;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Log;
using Eltaria.Mobile.Common.Notification;
using Eltaria.Mobile.Core.Services.Audio;
using Eltaria.Mobile.Core.Services.CustomNotifier;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Invitations
{
    /// <summary>
    /// An admin view of a sent invitation
    /// </summary>
    public class AdminInvitationDetailViewModel : BaseViewModel<AdminInvitationDetailViewModel.Navigation>
    {
        #region Const

        #endregion

        #region Private Fields

        private ObservableCollection<InvitationMailSendingDateSdo> _sendings;
        private string _securityLabel;
        private string _reminderLabel;
        private string _statusLabel;
        private bool _shouldDisplaySecurityLabels;

        #endregion

        #region Commands

        #endregion

        #region Function Commands

        #endregion

        #region Properties

        public ObservableCollection<InvitationMailSendingDateSdo> Sendings
        {
            get => _sendings;
            set => SetProperty(ref _sendings, value);
        }

        public string SecurityLabel
        {
            get => _securityLabel;
            set => SetProperty(ref _securityLabel, value);
        }

        public string ReminderLabel
        {
            get => _reminderLabel;
            set => SetProperty(ref _reminderLabel, value);
        }

        public string StatusLabel
        {
            get => _statusLabel;
            set => SetProperty(ref _statusLabel, value);
        }

        public bool ShouldDisplaySecurityLabels
        {
            get => _shouldDisplaySecurityLabels;
            set => SetProperty(ref _shouldDisplaySecurityLabels, value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Returns the already completed task from InitializeLogic, because all the work happens
        /// synchronously before it returns.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion

        #region IDisposable

        #endregion

        #region Inherited Members

        #endregion
        /// <summary>
        /// Holds the navigation parameter between PrepareImpl and Initialize, and is null until
        /// PrepareImpl runs.
        /// </summary>
        private Navigation _nav { get; set; }
        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

 

        #region Private Methods

        /// <summary>
        /// Reads _nav.Invitation and _nav.InvitationSettings without null checks, so the navigation
        /// parameter must carry both, and PrepareImpl must have run first.
        /// </summary>
        private Task InitializeLogic()
        {
            Sendings = new ObservableCollection<InvitationMailSendingDateSdo>(_nav.Invitation.Sendings.Safe());
            // DaysBeforeExpiration fills the resource text's single placeholder.
            SecurityLabel = string.Format(global::Eltaria.Mobile.EmbeddedResources.Invitations.TxtSecurityLabel, _nav.InvitationSettings.DaysBeforeExpiration);
            // The three reminder day counts are passed as format arguments 0, 1 and 2 in first,
            // second, third order; for settings of 2, 5 and 10, the text receives 2, 5 and 10 in
            // those slots.
            ReminderLabel = string.Format(global::Eltaria.Mobile.EmbeddedResources.Invitations.TxtReminderLabel, _nav.InvitationSettings.FirstInvitationReminderDays, _nav.InvitationSettings.SecondInvitationReminderDays, _nav.InvitationSettings.ThirdInvitationReminderDays);
            StatusLabel = _nav.Invitation.GetStatusLabel();
            // Only these two statuses set the flag to true, and every other status sets it to
            // false.
            ShouldDisplaySecurityLabels = _nav.Invitation.Status == InvitationStatusSdo.WAITING_USER_VERIFICATION || _nav.Invitation.Status == InvitationStatusSdo.Sent;

            return Task.CompletedTask;
        }

        #endregion

        /// <summary>
        /// Navigation parameter for this screen; both values are read during initialization.
        /// </summary>
        public class Navigation
        {
            public Navigation(InvitationSdo invitation, InvitationSettingsSdo invitationSettings)
            {
                Invitation = invitation;
                InvitationSettings = invitationSettings;
            }
            public InvitationSdo Invitation { get; set; }
            public InvitationSettingsSdo InvitationSettings { get; set; }
        }
    }
}

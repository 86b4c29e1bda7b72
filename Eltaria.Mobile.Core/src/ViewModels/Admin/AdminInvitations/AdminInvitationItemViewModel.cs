/*
 * Turns one invitation record into the bindable state of a single admin list row. The constructor
 * derives every label and button flag from the record once. The commands then act on the row:
 * resend the invitation, cancel its reminders after a confirmation dialog, open a detail page, or
 * show a status popup. After a successful resend or cancel, only this row's bound properties
 * change and the held record stays as it was, except that the constructor has already converted
 * its sending dates to local time in place.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Invitation;
using Eltaria.DataObject.Invitation.MailDates;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.SignalR;
using Eltaria.Mobile.Core.Services.Invitations;
using Eltaria.Mobile.Core.Services.Messenger;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SignalR.Messages;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminInvitations
{
    public class AdminInvitationItemViewModel : MvxNotifyPropertyChanged, IExpandableItem
    {
        private InvitationTypeSdo _type;
        private UserImageViewModel _userImageViewModel;
        private Guid _id;
        private string _email;
        private DateTime _lastActionDate;
        private string _reminderDateLabel;
        private InvitationStatusSdo _status;
        private int _resentCount;
        private bool _shouldShowReminderCancelButton;
        private bool _shouldShowInvitedBy;
        private bool _shouldShowResendButton;
        private string _invitedByLabel;
        private bool _isAdminInvitation;
        private string _lastActionDateLabel;
        private string _invitedOnLabel;
        private bool _shouldDisplayNextReminderLabel;
        private string _alreadyInviteUserFrom;
        private DateTime _alreadyValidateDate;
        private bool _shouldShowInfoButton;

        /// <summary>
        /// Kept so the detail page receives the full record together with the settings, not just
        /// the values copied into this row.
        /// </summary>
        private readonly InvitationSdo _invitation;
        private readonly InvitationSettingsSdo _invitationSettings;

        /// <summary>
        /// Each read of these properties builds a new command object, so a view holds whichever
        /// instance it bound to.
        /// </summary>
        public IMvxAsyncCommand ResendInvitationCommand => new MvxAsyncCommand(DoResendInvitationCommand);
        public IMvxAsyncCommand CancelRemindersCommand => new MvxAsyncCommand(DoCancelReminders);
        public IMvxAsyncCommand ShowMoreInformationCommand => new MvxAsyncCommand(DoShowMoreInformation);
        public IMvxAsyncCommand ShowInvitationStatusPopupCommand => new MvxAsyncCommand(DoShowInvitationStatusPopup);

        /// <summary>
        /// Raises no change notification, unlike the SetProperty-backed properties; it is read only
        /// when the status popup label is built.
        /// </summary>
        public bool AlreadyMember { get; set; }

        /// <summary>
        /// Recomputed on each read from the two button flags; it has no backing field and raises no
        /// notification of its own.
        /// </summary>
        public bool IsExpandable => ShouldShowReminderCancelButton || ShouldShowResendButton;

        public InvitationTypeSdo Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public UserImageViewModel UserImageViewModel
        {
            get => _userImageViewModel;
            set => SetProperty(ref _userImageViewModel, value);
        }

        public Guid Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public DateTime LastActionDate
        {
            get => _lastActionDate;
            set => SetProperty(ref _lastActionDate, value);
        }

        public string ReminderDateLabel
        {
            get => _reminderDateLabel;
            set => SetProperty(ref _reminderDateLabel, value);
        }

        public InvitationStatusSdo Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public int ResentCount
        {
            get => _resentCount;
            set => SetProperty(ref _resentCount, value);
        }

        public bool ShouldShowReminderCancelButton
        {
            get => _shouldShowReminderCancelButton;
            set => SetProperty(ref _shouldShowReminderCancelButton, value);
        }

        public bool ShouldShowInvitedBy
        {
            get => _shouldShowInvitedBy;
            set => SetProperty(ref _shouldShowInvitedBy, value);
        }

        public bool ShouldShowResendButton
        {
            get => _shouldShowResendButton;
            set => SetProperty(ref _shouldShowResendButton, value);
        }

        public string InvitedByLabel
        {
            get => _invitedByLabel;
            set => SetProperty(ref _invitedByLabel, value);
        }

        public bool IsAdminInvitation
        {
            get => _isAdminInvitation;
            set => SetProperty(ref _isAdminInvitation, value);
        }

        public string LastActionDateLabel
        {
            get => _lastActionDateLabel;
            set => SetProperty(ref _lastActionDateLabel, value);
        }

        public string InvitedOnLabel
        {
            get => _invitedOnLabel;
            set => SetProperty(ref _invitedOnLabel, value);
        }

        public bool ShouldDisplayNextReminderLabel
        {
            get => _shouldDisplayNextReminderLabel;
            set => SetProperty(ref _shouldDisplayNextReminderLabel, value);
        }

        public string AlreadyInviteUserFrom
        {
            get => _alreadyInviteUserFrom;
            set => SetProperty(ref _alreadyInviteUserFrom, value);
        }

        public DateTime AlreadyValidateDate
        {
            get => _alreadyValidateDate;
            set => SetProperty(ref _alreadyValidateDate, value);
        }

        public bool ShouldShowInfoButton
        {
            get => _shouldShowInfoButton;
            set => SetProperty(ref _shouldShowInfoButton, value);
        }

        public AdminInvitationItemViewModel(InvitationSdo invitation, InvitationSettingsSdo invitationSettings)
        {
            _invitation = invitation;
            _invitationSettings = invitationSettings;

            // The last-action date is the acceptance date when the record has one, and otherwise
            // the creation date.
            DateTime date = invitation.CreateDate;
            if(invitation.AcceptedDate != null)
            {
                date = invitation.AcceptedDate.Value;
            }

            // Requires invitation.UserFrom to be non-null, as does the invited-by label built
            // further down.
            UserImageViewModel = new UserImageViewModel(invitation.UserFrom.Id);
            Id = invitation.Id;
            Email = invitation.TargettedUserEmail;
            // The last entry of the reminder list is taken as the next reminder; an empty list
            // yields null, which hides the label.
            var nextReminderDateSdo = invitation.ReminderDates.Safe().LastOrDefault();
            // The label needs a scheduled, non-canceled reminder whose date is later than the
            // local clock; unlike the cancel button, it does not look at the status.
            if(nextReminderDateSdo != null &&
                invitation.HasReminderScheduled &&
                !invitation.IsReminderCanceled &&
                nextReminderDateSdo.Date > DateTime.Now)
            {
                ShouldDisplayNextReminderLabel = true;
                // The text is the resource prefix, a space, then the reminder date converted to
                // local time and rendered as relative text.
                ReminderDateLabel = EmbeddedResources.Invitations.TxtNextReminderLabel + " " + nextReminderDateSdo.Date.ToLocalTime().TimeAgoLocal();
            }    
            else
            {
                ShouldDisplayNextReminderLabel = false;
            }
            LastActionDate = date.ToLocalTime();
            // The "f" pattern gives the full date with short time in the current culture.
            LastActionDateLabel = date.ToLocalTime().ToString("f");
            Status = invitation.Status;
            ResentCount = invitation.ResendCount;
            AlreadyMember = invitation.AlreadyMember;
            AlreadyInviteUserFrom = invitation.AlreadyInviteUserFrom;
            // When the source has no validation date, the value becomes DateTime.MinValue.
            AlreadyValidateDate = invitation.AlreadyValidateDate ?? DateTime.MinValue;

            Type = invitation.Type;
            InvitedByLabel = string.Format(EmbeddedResources.Invitations.TxtInvitedByLabel, invitation.UserFrom.FullName);
            IsAdminInvitation = invitation.IsAdminInvitation;
            
            // Depends on whether the current user is an admin, not on anything in this invitation.
            ShouldShowInvitedBy = EltariaApp.Instance.CurrentUserProfile.IsAdmin;
            ShouldShowResendButton = invitation.Status == InvitationStatusSdo.PENDING;

            // Shown only for a PENDING invitation that still has an active reminder schedule; a
            // successful cancel hides it again.
            ShouldShowReminderCancelButton = invitation.HasReminderScheduled &&
               !invitation.IsReminderCanceled &&
               invitation.Status == InvitationStatusSdo.PENDING;


            // Rewrites each sending date in the shared record to local time. The detail page
            // opened by ShowMoreInformationCommand therefore sees local times.
            foreach (InvitationMailSendingDateSdo sending in invitation.Sendings.Safe())
            {
                sending.SendingDate = sending.SendingDate.ToLocalTime();
            }
            
            // The sent date is preferred; the creation date is used only when no sent date exists.
            var invitationDate = invitation.SentDate != null ? invitation.SentDate.Value.ToLocalTime() 
                : invitation.CreateDate.ToLocalTime();
            
            // Builds the prefix, the culture's month-day pattern ("M"), a comma, then the
            // four-digit year from the current UI culture.
            InvitedOnLabel = $"{EmbeddedResources.Invitations.TxtInvitedOnLabel} {invitationDate.ToString("M", CultureInfo.CurrentUICulture)}, {invitationDate.ToString("yyyy", CultureInfo.CurrentUICulture)}";

            // Every status except EXPIRED and CANCELED shows the info button.
            ShouldShowInfoButton = invitation.Status != InvitationStatusSdo.EXPIRED
                && invitation.Status != InvitationStatusSdo.CANCELED;
        }

        /// <summary>
        /// Does nothing when offline, with no toast. Otherwise it shows a toast carrying the server
        /// message whether or not the call succeeded. Only on success does it move the last-action
        /// date to now and increment the resend count.
        /// </summary>
        private async Task DoResendInvitationCommand()
        {
            if (!Services.Resilience.ResilienceService.Instance.IsConnected)
            {
                return;
            }

            ControllerResponsePcl resendResult = await AdminInvitationsService.Instance.ResendInvitation(Id);
            ToastMessagingService.Instance.SendToast(this, resendResult.Success ? ToastMessageType.Success : ToastMessageType.Error, resendResult.Message);

            if (resendResult.Success)
            {
                // DateTime.Now is already local, so no conversion is needed, unlike the
                // constructor.
                LastActionDate = DateTime.Now;
                LastActionDateLabel = LastActionDate.ToString("f");
                ResentCount++;
            }
        }

        /// <summary>
        /// No connectivity check is made here. The dialog's boolean result decides whether the
        /// cancel request is sent at all.
        /// </summary>
        private async Task DoCancelReminders()
        {
            var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
                    new GenericConfirmRemoveViewModel.Navigation(EmbeddedResources.Invitations.TxtConfirmCancelRemindersLabel, Ui.TxtConfirmYesLabel, Ui.TxtConfirmNoLabel, true, true));

            if (!result.Value)
            {
                return;
            }

            ControllerResponsePcl cancelReminderResult = await AdminInvitationsService.Instance.CancelReminders(Id);
            
            ToastMessagingService.Instance.SendToast(this,
                            cancelReminderResult.Success
                                ? ToastMessageType.Success
                                : ToastMessageType.Error, cancelReminderResult.Message);

            if (cancelReminderResult.Success)
            {
                // Only the cancel button is hidden; the next-reminder label and its visibility
                // flag keep their constructor values.
                ShouldShowReminderCancelButton = false;
            }
        }

        private Task DoShowMoreInformation()
        {
            // Passes the stored record and settings, so a resend done from this row is not
            // reflected in the detail page's data.
            return NavigationService.Instance.Navigate<AdminInvitationDetailViewModel, AdminInvitationDetailViewModel.Navigation>(new AdminInvitationDetailViewModel.Navigation(_invitation, _invitationSettings));
        }

        private Task DoShowInvitationStatusPopup()
        {
            // The popup text combines the status with the already-member flag, validation date and
            // already-invited-from value.
            var label = InvitationStatusSdoExtensions.GetStatusPopupLabel(Status,AlreadyMember, AlreadyValidateDate, AlreadyInviteUserFrom);

            return NavigationService.Instance.Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation>(new GenericLabelDialogViewModel.Navigation(label));
        }
    }
}

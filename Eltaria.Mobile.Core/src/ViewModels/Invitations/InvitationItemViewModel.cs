/*
 * Wraps one invitation record as a bindable list row. The constructor reads the invitation and its
 * settings once, converts its dates to local time and derives the display labels and visibility
 * flags that the commands later read or change. Resending and cancelling reminders call the
 * invitation service by Id, report the outcome with a toast and update this row's fields in place
 * on success. The detail and status commands open dialogs: the first passes on the original
 * invitation and settings objects, the second builds its text from Status and the already-member
 * fields. IsExpandable has no field of its own and is recomputed from the two button flags, whose
 * setters raise its change notification.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Invitation;
using Eltaria.DataObject.Invitation.MailDates;
using Eltaria.DataObject.Invitation.ReminderDates;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Invitations;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Invitations
{
    using Invitations = Eltaria.Mobile.EmbeddedResources.Invitations;

    public class InvitationItemViewModel : MvxNotifyPropertyChanged, IExpandableItem
    {
        #region Fields

        private readonly InvitationSdo _invitation;
        private readonly InvitationSettingsSdo _invitationSettings;
        private Guid _id;
        private string _email;
        private DateTime _lastActionDate;
        private InvitationTypeSdo _type;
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
        #endregion

        #region Commands

        /// <summary>
        /// These commands are expression-bodied, so every read of a property creates a new command
        /// instance rather than returning a cached one.
        /// </summary>
        public IMvxAsyncCommand ResendInvitationCommand => new MvxAsyncCommand(DoResendInvitationCommand);
        public IMvxAsyncCommand CancelRemindersCommand => new MvxAsyncCommand(DoCancelReminders);
        public IMvxAsyncCommand ShowMoreInformationCommand => new MvxAsyncCommand(DoShowMoreInformation);
        public IMvxAsyncCommand ShowInvitationStatusPopupCommand => new MvxAsyncCommand(DoShowInvitationStatusPopup);
        #endregion

        #region Properties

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

        public InvitationTypeSdo Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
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
            set
            {
                SetProperty(ref _shouldShowReminderCancelButton, value);
                // IsExpandable depends on this flag but has no setter of its own, so its change is
                // raised here to keep bound views in step.
                RaisePropertyChanged(() => IsExpandable);
            }
        }

        public bool ShouldShowInvitedBy
        {
            get => _shouldShowInvitedBy;
            set => SetProperty(ref _shouldShowInvitedBy, value);
        }

        public bool ShouldShowResendButton
        {
            get => _shouldShowResendButton;
            set
            {
                SetProperty(ref _shouldShowResendButton, value);
                // Same reason as for the reminder-cancel flag: IsExpandable must be re-read
                // whenever this value changes.
                RaisePropertyChanged(() => IsExpandable);
            }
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

        /// <summary>
        /// Plain auto-property with no change notification, set only in the constructor and read
        /// when building the status popup text.
        /// </summary>
        public bool AlreadyMember { get; set; }

        public string InvitedOnLabel
        {
            get => _invitedOnLabel;
            set => SetProperty(ref _invitedOnLabel, value);
        }

        /// <summary>
        /// A row can expand only when it has at least one action to offer: a pending invitation to
        /// resend, or a scheduled, uncancelled reminder on a pending invitation.
        /// </summary>
        public bool IsExpandable => ShouldShowReminderCancelButton
                                    || ShouldShowResendButton;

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

        #endregion

        #region Ctor

        public InvitationItemViewModel(InvitationSdo invitation, InvitationSettingsSdo invitationSettings)
        {

            _invitation = invitation;
            _invitationSettings = invitationSettings;

            // The last action is the acceptance when one exists, otherwise the creation, and the
            // chosen value is shifted to local time before being stored and formatted.
            var lastActionDate = invitation.CreateDate;
            if (invitation.AcceptedDate != null)
                lastActionDate = invitation.AcceptedDate.Value;
            lastActionDate = lastActionDate.ToLocalTime();

            Id = invitation.Id;
            Email = invitation.TargettedUserEmail;
            // The last entry of the reminder dates is taken as the next reminder; the
            // null-conditional operators leave reminder null when there are no reminder dates.
            InvitationReminderDateSdo reminder = invitation.ReminderDates?.Safe()?.LastOrDefault();
            // The next-reminder label needs four things at once: a reminder entry exists, a
            // reminder is scheduled, it has not been cancelled, and its date is still later than
            // the current clock; otherwise the label is hidden and ReminderDateLabel is left
            // unset.
            if (reminder != null
                && invitation.HasReminderScheduled
                && (invitation.IsReminderCanceled == false)
                && (reminder.Date > DateTime.Now))
            {
                ShouldDisplayNextReminderLabel = true;
                ReminderDateLabel = Invitations.TxtNextReminderLabel + " " +
                                           reminder.Date.ToLocalTime().TimeAgoLocal();
            }
            else
            {
                ShouldDisplayNextReminderLabel = false;
            }

            LastActionDate = lastActionDate;
            // Format "f" is the current culture's long date followed by its short time; the resend
            // command later switches to a shorter custom format.
            LastActionDateLabel = lastActionDate.ToString("f");
            Status = invitation.Status;
            Type = invitation.Type;
            ResentCount = invitation.ResendCount;
            AlreadyMember = invitation.AlreadyMember;
            AlreadyInviteUserFrom = invitation.AlreadyInviteUserFrom;
            // A missing validation date becomes DateTime.MinValue, so the non-nullable property
            // always carries a value for the status popup.
            AlreadyValidateDate = invitation.AlreadyValidateDate == null ? DateTime.MinValue : invitation.AlreadyValidateDate.Value;
            // UserFrom is dereferenced without a check, so an invitation with no inviting user
            // makes the constructor throw.
            InvitedByLabel = string.Format(Invitations.TxtInvitedByLabel, invitation.UserFrom.FullName);
            IsAdminInvitation = invitation.IsAdminInvitation;
            // Reads the app's current user profile, so that profile must be loaded before any row
            // is built.
            ShouldShowInvitedBy = EltariaApp.Instance.CurrentUserProfile.IsAdmin;
            ShouldShowResendButton = invitation.Status == InvitationStatusSdo.PENDING;
            // Unlike the next-reminder label, this check ignores the reminder date and requires
            // the invitation to be PENDING.
            ShouldShowReminderCancelButton = invitation.HasReminderScheduled
                                             && !invitation.IsReminderCanceled
                                             && invitation.Status == InvitationStatusSdo.PENDING;

            //Convert datetime to local date time
            foreach (InvitationMailSendingDateSdo invitationMailSending in invitation.Sendings.Safe())
            {
                // This writes back into the invitation object the caller passed in, and those
                // converted dates are what the detail screen later receives.
                invitationMailSending.SendingDate = invitationMailSending.SendingDate.ToLocalTime();
            }

            //Convert date time to local date time
            var invitedOn = invitation.SentDate != null ? invitation.SentDate.GetValueOrDefault().ToLocalTime() : invitation.CreateDate.ToLocalTime();
            // The label is the prefix, the current UI culture's month-day pattern, a comma and the
            // four-digit year; the date is the sent date when present, otherwise the creation
            // date.
            InvitedOnLabel = $"{Invitations.TxtInvitedOnLabel} " +
                             $"{invitedOn.ToString("M", CultureInfo.CurrentUICulture)}, " +
                             $"{invitedOn.ToString("yyyy", CultureInfo.CurrentUICulture)}";

            // The info button is hidden only for accepted invitations and for targets who were
            // already members.
            ShouldShowInfoButton = invitation.Status != InvitationStatusSdo.ACCEPTED
                                   && invitation.Status != InvitationStatusSdo.TargetedUserAlreadyMember;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Any exception from the service or the toast call is logged and swallowed, so the command
        /// never faults and the row keeps its previous values.
        /// </summary>
        private async Task DoResendInvitationCommand()
        {
            try
            {
                ControllerResponsePcl response = await UserInvitationsService.Instance.ResendInvitation(Id);
                // On success the row is updated locally instead of being reloaded: the last action
                // becomes now and ResentCount goes up by one.
                if (response?.Success == true)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, response.Message,
                        MvxMsgToast.ToastLength.Long);
                    LastActionDate = DateTime.Now;
                    // This custom pattern gives the weekday, day, month abbreviation and 24-hour
                    // time, a shorter form than the constructor's "f" label.
                    LastActionDateLabel = LastActionDate.ToString("ddd d MMM HH:mm");
                    ResentCount += 1;
                }
                else if (response != null)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, response.Message,
                        MvxMsgToast.ToastLength.Long);
                }
                else
                {
                    // A null response gets a generic invalid-server-response error instead of a
                    // server message.
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InvalidServerResponse,
                        MvxMsgToast.ToastLength.Long);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
        private async Task DoCancelReminders()
        {
            // The user must confirm first; this method has no try/catch, so failures from the
            // dialog or the service reach the command.
            BoolResult confirmation = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                new GenericConfirmRemoveViewModel.Navigation(
                    Invitations.TxtConfirmCancelRemindersLabel,
                    Ui.TxtConfirmYesLabel,
                    Ui.TxtConfirmNoLabel,
                    true,
                    true));

            // A null result or a false answer aborts before any service call is made.
            if (confirmation == null || confirmation.Value == false) return;

            ControllerResponsePcl response = await UserInvitationsService.Instance.CancelReminders(Id);
            if (response != null)
            {
                ToastMessagingService.Instance.SendToast(this,
                    response.Success ? ToastMessageType.Success : ToastMessageType.Error,
                    response.Message,
                    MvxMsgToast.ToastLength.Long
                );

                // Clearing the flag through its setter also re-raises IsExpandable; a null
                // response gives no toast and changes nothing.
                if (response.Success)
                {
                    ShouldShowReminderCancelButton = false;
                }
            }
        }
        private async Task DoShowMoreInformation()
        {
            // The same invitation and settings objects given to the constructor are passed on,
            // including the sending dates that were converted to local time there.
            await ((IMvxNavigationService)NavigationService.Instance).Navigate<InvitationDetailViewModel, InvitationDetailViewModel.Navigation>(new InvitationDetailViewModel.Navigation(_invitation, _invitationSettings));
        }
        private async Task DoShowInvitationStatusPopup()
        {
            // The popup text depends on Status together with the already-member flag, validation
            // date and inviting user stored by the constructor.
            var label = Status.GetStatusPopupLabel(AlreadyMember, AlreadyValidateDate, AlreadyInviteUserFrom);
            await ((IMvxNavigationService)NavigationService.Instance).Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation>(new GenericLabelDialogViewModel.Navigation(label));
        }
        #endregion
    }
}

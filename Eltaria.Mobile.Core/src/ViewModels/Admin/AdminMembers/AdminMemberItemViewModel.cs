/*
 * View model for one member row in an admin members list: it turns an action-wrapped member record
 * into display labels, visibility flags for the admin buttons, and commands that toggle admin
 * rights or account activation, open the public profile or start an email. The constructor copies
 * the flags and formats the dates; the bound commands call the Do wrappers, which run a
 * confirm-then-toggle method and then raise change notifications. Each toggle flips the local flag
 * first, calls the directory service, and restores the flag on failure. The stored Member flags
 * are written only after the service succeeds, so failure paths can reset from them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminMembers;

public class AdminMemberItemViewModel : MvxNotifyPropertyChanged, IExpandableItem
{
    #region CONSTRUCTION
    /// <summary>
    /// The wrapped item must be an AdminMemberSdo; otherwise the as-cast gives null and reading
    /// Member.IsAdmin below throws.
    /// </summary>
    public AdminMemberItemViewModel(EntityActionsWrapper<MemberSdo> member)
    {
        Member = member.Item as AdminMemberSdo;
        Actions = member.Actions;

        IsAdmin = Member.IsAdmin;
        IsDisabled = Member.IsDisabled;

        UserImageViewModel = new UserImageViewModel(Member.Id, true);

        var registrationDate = Member.RegistrationDate.ToLocalTime();
        // "M" is the culture's month-day pattern and the year is appended, so a 1 March 2022
        // registration reads "March 1, 2022" after the label under en-US.
        RegistrationDateLabel = $"{MembersStrings.TxtRegisteredOnLabel} {registrationDate.ToString("M", System.Globalization.CultureInfo.CurrentUICulture)}, {registrationDate.ToString("yyyy", System.Globalization.CultureInfo.CurrentUICulture)}";
        RegistrationDate = Member.RegistrationDate.ToLocalTime();
        // Stays null when the member has no deactivation date.
        DeactivationDateLabel = Member.DeactivationDate?.ToLocalTime().ToString("d", System.Globalization.CultureInfo.CurrentUICulture);
        // Members with no recorded activity show their registration date as last activity.
        var lastActivity = (Member.LastActivityDate ?? Member.RegistrationDate).ToLocalTime();
        LastActivityDateLabel = $"{MembersStrings.TxtLastActivityLabel} {lastActivity.ToString("M", System.Globalization.CultureInfo.CurrentUICulture)}, {lastActivity.ToString("yyyy", System.Globalization.CultureInfo.CurrentUICulture)}";
    }
    #endregion

    #region FIELDS
    private List<EntityActionSdo> _actions;
    private AdminMemberSdo _member;
    private bool _isDisabled;
    private bool _isAdmin;
    #endregion

    #region PROPERTIES
    /// <summary>
    /// Each read builds a new command instance around the Do wrappers, which add notifications
    /// after the toggle.
    /// </summary>
    public IMvxAsyncCommand ToggleAdminRightsCommand => new MvxAsyncCommand(DoToggleAdminRights);
    public IMvxAsyncCommand ToggleUserActivationCommand => new MvxAsyncCommand(DoToggleUserActivation);
    public IMvxAsyncCommand GoToPublicProfile => new MvxAsyncCommand(DoGoToPublicProfile);
    public IMvxAsyncCommand ContactUserCommand => new MvxAsyncCommand(DoContactUserCommand);


    /// <summary>
    /// Promote and revoke are mutually exclusive through IsAdmin, both need the GrantAdmin action
    /// and an enabled account, and neither appears on the signed-in user's own row.
    /// </summary>
    public bool IsPromoteAdminButtonVisible => !IsDisabled && !IsAdmin && Actions.Contains(EntityActionSdo.GrantAdmin) && Member.Id != EltariaApp.Instance.CurrentUserProfile.User.Id;
    public bool IsRevokeAdminButtonVisible => !IsDisabled && IsAdmin && Actions.Contains(EntityActionSdo.GrantAdmin) && Member.Id != EltariaApp.Instance.CurrentUserProfile.User.Id;
    public bool IsPromoteOrRevokeVisible => IsPromoteAdminButtonVisible || IsRevokeAdminButtonVisible;

    /// <summary>
    /// The single Deactivate action permits both directions; IsDisabled selects which button shows,
    /// and it is hidden on the user's own row.
    /// </summary>
    public bool IsActivateButtonVisible => IsDisabled && Member.Id != EltariaApp.Instance.CurrentUserProfile.User.Id && Actions.Contains(EntityActionSdo.Deactivate);
    public bool IsDisableButtonVisible => !IsDisabled && Member.Id != EltariaApp.Instance.CurrentUserProfile.User.Id && Actions.Contains(EntityActionSdo.Deactivate);
    public bool IsEnableOrDisableVisible => IsActivateButtonVisible || IsDisableButtonVisible;


    public bool IsPublicProfileButtonVisible => EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled;

    /// <summary>
    /// True when at least one action button or the public profile button would be shown.
    /// </summary>
    public bool IsExpandable => (IsActivateButtonVisible || IsDisableButtonVisible || IsRevokeAdminButtonVisible || IsPromoteAdminButtonVisible || IsPublicProfileButtonVisible);


    /// <summary>
    /// Last name comes first, for example "Martin Anne"; a null Member gives an empty string.
    /// </summary>
    public string Fullname => (Member == null) ? string.Empty : $"{Member.Lastname} {Member.Firstname}";

    public List<EntityActionSdo> Actions
    {
        get => _actions;
        set
        {
            // The admin and activation visibility flags all read Actions, so they are raised
            // alongside it.
            SetProperty(ref _actions, value);
            RaisePropertyChanged(() => Actions);

            RaisePropertyChanged(() => IsRevokeAdminButtonVisible);
            RaisePropertyChanged(() => IsPromoteAdminButtonVisible);
            RaisePropertyChanged(() => IsActivateButtonVisible);
            RaisePropertyChanged(() => IsDisableButtonVisible);
        }
    }

    public AdminMemberSdo Member
    {
        get => _member;
        set
        {
            SetProperty(ref _member, value);
            RaisePropertyChanged(() => Fullname);
            RaisePropertyChanged(() => IsActivateButtonVisible);
        }
    }

    /// <summary>
    /// Raises only the admin-button flags, which require an enabled account; the activate and
    /// disable flags are raised by DoToggleUserActivation.
    /// </summary>
    public bool IsDisabled
    {
        get => _isDisabled;
        set
        {
            SetProperty(ref _isDisabled, value);
            RaisePropertyChanged(() => IsPromoteAdminButtonVisible);
            RaisePropertyChanged(() => IsRevokeAdminButtonVisible);
        }
    }

    public bool IsAdmin
    {
        get => _isAdmin;
        set
        {
            SetProperty(ref _isAdmin, value);
            RaisePropertyChanged(() => IsPromoteAdminButtonVisible);
            RaisePropertyChanged(() => IsRevokeAdminButtonVisible);

            RaisePropertyChanged(() => IsActivateButtonVisible);
        }
    }

    private UserImageViewModel _userImageViewModel;
    public UserImageViewModel UserImageViewModel
    {
        get => _userImageViewModel;
        set => SetProperty(ref _userImageViewModel, value);
    }

    private string _registrationDateLabel;
    /// <summary>
    /// The registration date presented as 'Inscrit le 1 mars, 2022'
    /// </summary>
    public string RegistrationDateLabel
    {
        get => _registrationDateLabel;
        set => SetProperty(ref _registrationDateLabel, value);
    }

    private DateTime _registrationDate;
    /// <summary>
    /// The registration date in local time
    /// </summary>
    public DateTime RegistrationDate
    {
        get => _registrationDate;
        set => SetProperty(ref _registrationDate, value);
    }

    private string _deactivationDateLabel;
    /// <summary>
    /// The deactivation date in the culture's short date format
    /// </summary>
    public string DeactivationDateLabel
    {
        get => _deactivationDateLabel;
        set => SetProperty(ref _deactivationDateLabel, value);
    }

    private string _lastActivityDateLabel;
    public string LastActivityDateLabel
    {
        get => _lastActivityDateLabel;
        set => SetProperty(ref _lastActivityDateLabel, value);
    }

    #endregion

    #region METHODS
    /// <summary>
    /// Asks for confirmation, then flips IsAdmin before the service call so the buttons switch at
    /// once; a declined dialog leaves everything unchanged.
    /// </summary>
    private async Task ToggleAdminRights()
    {
        var confirmResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(
            label: MembersStrings.TxtConfirmAdminRightsLabel,
            confirmLabel: MembersStrings.TxtConfirmYesLabel,
            cancelLabel: MembersStrings.TxtConfirmNoLabel));

        if (!confirmResult.Value)
            return;

        try
        {
            IsAdmin = !IsAdmin;

            // The service toggles server-side; only the member id is sent, not the desired state.
            var result = await AdminMembersDirectoryService.Instance.ToggleUserAdminRights(Member.Id);

            if (!result.Success)
            {
                // A second negation restores the flag from before the toggle.
                IsAdmin = !IsAdmin;

                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, MembersStrings.TxtToggleUserAdminErrorLabel);
                return;
            }

            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, MembersStrings.TxtToggleUserAdminSuccessLabel);

            // Member.IsAdmin is written only after success, so in the catch block it still holds
            // the pre-toggle value used to undo the flip.
            Member.IsAdmin = IsAdmin;
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            // Resets from the stored record rather than negating again, so the flag is correct
            // wherever the exception occurred.
            IsAdmin = Member.IsAdmin;
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, MembersStrings.TxtToggleUserAdminErrorLabel);
        }
    }

    private async Task ToggleUserActivation()
    {
        var confirmResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(
            label: MembersStrings.TxtConfirmUserDeactivationLabel,
            confirmLabel: MembersStrings.TxtConfirmYesLabel,
            cancelLabel: MembersStrings.TxtConfirmNoLabel));

        if (!confirmResult.Value)
            return;

        try
        {
            // Same optimistic pattern as the admin toggle, applied to activation.
            IsDisabled = !IsDisabled;

            var result = await AdminMembersDirectoryService.Instance.ToggleUserActivation(Member.Id);

            // A null result counts as success here, because null compared to false is false; the
            // admin toggle instead dereferences the result directly.
            if (result?.Success == false)
            {
                IsDisabled = !IsDisabled;

                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, MembersStrings.TxtToggleUserActivationErrorLabel);
                return;
            }

            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, MembersStrings.TxtToggleUserActivationSuccessLabel);

            Member.IsDisabled = IsDisabled;

            // The deactivation date is taken from the device clock rather than from the server,
            // and reactivation blanks the label to an empty string instead of null.
            DeactivationDateLabel = IsDisabled ? DateTime.Now.ToString("d", System.Globalization.CultureInfo.CurrentUICulture) : string.Empty;
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            IsDisabled = Member.IsDisabled;
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, MembersStrings.TxtToggleUserActivationErrorLabel);
        }
    }

    private Task DoGoToPublicProfile()
    {
        return UserProfileService.Instance.ShowUserProfile(Member.Id);
    }

    private async Task DoContactUserCommand()
    {
        try
        {
            // Opens the platform mail composer addressed to the member with an empty subject and
            // body; failures are only logged, with no toast.
            await XService.Instance.UtilitiesClient.SendEmail(subject: string.Empty, body: string.Empty, recipients: new List<string> { Member.Email });
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }
    #endregion

    #region ACCESSORS
    /// <summary>
    /// The toggle writes to Member's fields directly, which raises no notification, so Member and
    /// the admin button flags are raised once it returns, on every outcome.
    /// </summary>
    private async Task DoToggleAdminRights()
    {
        await ToggleAdminRights();

        await RaisePropertyChanged(() => Member);
        await RaisePropertyChanged(() => IsRevokeAdminButtonVisible);
        await RaisePropertyChanged(() => IsPromoteAdminButtonVisible);
    }

    private async Task DoToggleUserActivation()
    {
        await ToggleUserActivation();

        // DeactivationDateLabel is raised again here, after the toggle, alongside the activate and
        // disable flags that the IsDisabled setter does not raise.
        await RaisePropertyChanged(() => DeactivationDateLabel);
        await RaisePropertyChanged(() => Member);
        await RaisePropertyChanged(() => IsDisableButtonVisible);
        await RaisePropertyChanged(() => IsActivateButtonVisible);
    }
    #endregion
}

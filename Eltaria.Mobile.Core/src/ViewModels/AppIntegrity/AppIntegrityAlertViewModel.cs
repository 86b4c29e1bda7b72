/*
 * Drives an app-integrity alert screen. It picks the subtitle, the error text and the visible
 * buttons from the policy mode and from whether a user is signed in. PrepareImpl stores the
 * navigation parameter, and InitializeLogic, run from Initialize, reads it without a null check.
 * The three commands each close the alert first. Continue can first save an opt-out and then
 * starts the resilience service, while Exit also logs off a user who was signed in.
 */
using System.Threading.Tasks;
using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Persistence;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.ViewModels.AppIntegrity;

public class AppIntegrityAlertViewModel : BaseViewModel<AppIntegrityAlertViewModel.Navigation>
{
    #region Private fields

    private string _subtitle;
    private string _clientErrorMessage;
    private bool _showDoNotDisplayAnymore;
    private bool _doNotDisplayAnymore;
    private bool _showNotConnectedButton;
    private string _btnNotConnectedLabel;
    private bool _showContinueButton;
    private string _btnExitLabel;
    private bool _showExitButton;
    /// <summary>
    /// Null until PrepareImpl runs; InitializeLogic dereferences it directly, so Prepare must come
    /// before Initialize.
    /// </summary>
    private Navigation _navigation;
    /// <summary>
    /// Captured once in InitializeLogic, so DoExitCommand acts on the sign-in state at setup time,
    /// not at click time.
    /// </summary>
    private bool _isUserConnected;

    #endregion

    #region Overrides

    public class Navigation
    {
        public AppIntegrityPolicyMode PolicyMode { get; set; }

        public SecurityCheckResult SecurityCheckResult { get; set; }
    }

    protected override void PrepareImpl(Navigation parameter)
    {
        _navigation = parameter;
    }

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    public override void ViewAppeared()
    {
        base.ViewAppeared();
        
        DoViewAppeared();
    }
    #endregion

    #region Commands

    /// <summary>
    /// Each read of these properties builds a new command object around the matching private
    /// handler.
    /// </summary>
    public IMvxCommand ExitCommand => new MvxAsyncCommand(DoExitCommand);
        
    public IMvxCommand NotConnectedCommand => new MvxAsyncCommand(DoNotConnectedCommand);

    public IMvxCommand ContinueCommand =>new MvxAsyncCommand(DoContinueCommand);

        #endregion

    #region Public properties

    public string AlertTitle => EmbeddedResources.AppIntegrity.TxtAlertTitle;

    public string TxtNotDisplayAnymore => EmbeddedResources.AppIntegrity.TxtNotDisplayAnymore;
      
    public string BtnContinueLabel => EmbeddedResources.AppIntegrity.BtnContinueLabel;

    public string Subtitle
    {
        get => _subtitle;
        set => SetProperty(ref _subtitle, value);
    }

    public string ClientErrorMessage
    {
        get => _clientErrorMessage;
        set => SetProperty(ref _clientErrorMessage, value);
    }

    public bool ShowDoNotDisplayAnymore
    {
        get => _showDoNotDisplayAnymore;
        set => SetProperty(ref _showDoNotDisplayAnymore, value);
    }

    public bool DoNotDisplayAnymore
    {
        get => _doNotDisplayAnymore;
        set => SetProperty(ref _doNotDisplayAnymore, value);
    }

    public bool ShowNotConnectedButton
    {
        get => _showNotConnectedButton;
        set => SetProperty(ref _showNotConnectedButton, value);
    }

    public string BtnNotConnectedLabel
    {
        get => _btnNotConnectedLabel;
        set => SetProperty(ref _btnNotConnectedLabel, value);
    }

    public bool ShowContinueButton
    {
        get => _showContinueButton;
        set => SetProperty(ref _showContinueButton, value);
    }

    public string BtnExitLabel
    {
        get => _btnExitLabel;
        set => SetProperty(ref _btnExitLabel, value);
    }

    public bool ShowExitButton
    {
        get => _showExitButton;
        set => SetProperty(ref _showExitButton, value);
    }

    #endregion

    #region Private

    private Task InitializeLogic()
    {
        // Starts unticked; only DoContinueCommand reads it.
        DoNotDisplayAnymore = false;

        // A null profile or a profile with a null User both count as not connected, thanks to the
        // null-conditional.
        _isUserConnected = EltariaApp.Instance.CurrentUserProfile?.User != null;

        // Without a check result, ClientErrorMessage stays null; with one, the error code is
        // turned into a string and used as the resource lookup key.
        if (_navigation.SecurityCheckResult != null)
        {
            ClientErrorMessage = EmbeddedResources.AppIntegrity.GetSecurityCode(
                _navigation.SecurityCheckResult.ErrorCode.ToString());
        }

        // Any mode other than Lock is treated as a warning. Not connected: only the not-connected
        // button shows, with mode-specific text. Connected: Exit always shows, while Continue and
        // the opt-out show only in warning mode.
        if (!_isUserConnected)
        {
            ShowNotConnectedButton = true;
            ShowContinueButton = false;
            ShowExitButton = false;

            if (_navigation.PolicyMode == AppIntegrityPolicyMode.Lock)
            {
                Subtitle = EmbeddedResources.AppIntegrity.TxtLock;
                BtnNotConnectedLabel = EmbeddedResources.AppIntegrity.BtnNotConnectedLock;
            }
            else
            {
                Subtitle = EmbeddedResources.AppIntegrity.TxtWarning;
                BtnNotConnectedLabel = EmbeddedResources.AppIntegrity.BtnNotConnectedContinue;
            }
        }
        else
        {
            ShowNotConnectedButton = false;
            ShowExitButton = true;

            if (_navigation.PolicyMode == AppIntegrityPolicyMode.Lock)
            {
                Subtitle = EmbeddedResources.AppIntegrity.TxtLock;
                BtnExitLabel = EmbeddedResources.AppIntegrity.BtnForceExitLabel;
                ShowContinueButton = false;
            }
            else
            {
                Subtitle = EmbeddedResources.AppIntegrity.TxtWarning;
                BtnExitLabel = EmbeddedResources.AppIntegrity.BtnExitLabel;
                ShowContinueButton = true;
                // This is the only place the opt-out is made visible, so it appears only for a
                // connected user in warning mode.
                ShowDoNotDisplayAnymore = true;
            }
        }

        return Task.CompletedTask;
    }

    private void DoViewAppeared()
    {
        // The bottom navigation stays visible under this alert, unlike on the redirect screen.
        this.IsBottomNavigationVisible(true);
    }
    
    /// <summary>
    /// Only closes the alert; it neither saves an opt-out nor logs off.
    /// </summary>
    private Task DoNotConnectedCommand()
    {
        return NavigationService.Instance.Close(this);
    }

    private async Task DoContinueCommand()
    {
        // The opt-out is saved before the alert closes and is skipped entirely when the box is
        // left unticked.
        if (DoNotDisplayAnymore)
        {
            await SecurityService.Instance.SetIgnoreSecurityPopup();
        }
        await NavigationService.Instance.Close(this);
        
        // Runs only after the close has been awaited.
        ResilienceService.Instance.InitializeAndFlushResilienceService();
    }

    private async Task DoExitCommand()
    {
        // Exit is shown only to connected users, but the flag is still checked so that an
        // anonymous user only gets the close.
        await NavigationService.Instance.Close(this);

        if (_isUserConnected)
        {
            await AuthenticationService.Instance.LogOff();
        }
    }

    #endregion
}

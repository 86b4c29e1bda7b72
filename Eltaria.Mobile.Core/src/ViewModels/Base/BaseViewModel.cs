/*
 * Common view model base for the screens here, extended by the generic Prepare variants and the
 * What's Up items. It keeps mirrored busy and loading flag pairs for binding, a replaceable
 * cancellation source whose token async calls receive, and shared commands for closing, opening
 * the content-creation chooser, linking a social provider and listing failed content. The
 * constructor subscribes to the authentication busy event and, on iOS, to toast messages.
 * DoViewDestroy removes the toast subscription and, only when the view is finishing, the
 * authentication handler and pending work. Command failures go to ManageViewModelException, which
 * clears IsBusy and logs through AppLogger.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.PresentationHints;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Eltaria.Mobile.Core.ViewModels.Base;

public class BaseViewModel : MvxViewModel, IIsLoadingViewModel
{
    #region Attributes
    
    /// <summary>
    /// Plain public field with no change notification; DoShowUgcChooser clears it, stores the
    /// chooser's result in it, and clears it again in its finally block.
    /// </summary>
    public bool IsCreatingUgc = false;
    private List<Tuple<WebViewHelper.ObjectType, string>> _videoPlayerParams;

    /// <summary>
    /// CancelTasks swaps this for a new instance, so the CancellationToken property must be read
    /// again after a cancellation; a token read earlier stays cancelled.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
    private string _notProcessedBtnTitle;
    private int _notProcessedCount;

    private bool _isBusy;
    private bool _isLoading;
    private bool _isNotBusy = true;
    private bool _isNotLoading = true;
    private MvxMsgToast _toastMessage;

    private CreateContentInfosSdo _contentCreationContext;
    private bool _isLoadingUgcContext;

    /// <summary>
    /// Holds the iOS toast subscription token so DoViewDestroy can pass it to Unsubscribe; on other
    /// platforms it is never assigned and stays null.
    /// </summary>
    protected MvxSubscriptionToken ToastMessageSubscription;
    
    #endregion

    #region Constructors

    public BaseViewModel()
    {
        // Every instance hooks the shared authentication busy event here, so the handler keeps a
        // reference to this view model until DoViewDestroy runs with viewFinishing true.
        RegisterEvents();
    }

    #endregion

    #region Events

    public override void ViewAppeared()
    {
        base.ViewAppeared();

        DoViewAppeared();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        DoViewDestroy(viewFinishing);
    }
    #endregion

    #region Commands
    /// <summary>
    /// Each read of these command properties builds a new command instance; nothing is cached
    /// between reads.
    /// </summary>
    [JsonIgnore]
    public IMvxAsyncCommand GoToFailedCommand => new MvxAsyncCommand(DoGoToFailedUgcs);

    [JsonIgnore] public IMvxAsyncCommand BackCommand => new MvxAsyncCommand(Close);
    [JsonIgnore]
    public IMvxAsyncCommand ShowUgcChooserCommand => new MvxAsyncCommand(DoShowUgcChooser);

    [JsonIgnore]
    public IMvxAsyncCommand<AccessProviderTypeSdo> AddProviderCommand =>
        new MvxAsyncCommand<AccessProviderTypeSdo>(DoAddProvider);
    #endregion
     
    #region Properties
     
    public CancellationToken CancellationToken => _cancellationTokenSource.Token;

    /// <summary>
    /// False both when no context has been loaded yet (null) and when CanSubmit returns false.
    /// </summary>
    public bool IsUserCanSubmitContent => ContentCreationContext?.CanSubmit() == true;

    public List<Tuple<WebViewHelper.ObjectType, string>> VideoPlayerParams
    {
        get => _videoPlayerParams;
        set => SetProperty(ref _videoPlayerParams, value);
    }

    public string NotProcessedBtnTitle
    {
        get => _notProcessedBtnTitle;
        set => SetProperty(ref _notProcessedBtnTitle, value);
    }

    public int NotProcessedCount
    {
        get => _notProcessedCount;
        // Raises both names because HasNotProcessedUGCs is derived from this count; unlike
        // SetProperty, it notifies even when the value is unchanged.
        set
        {
            _notProcessedCount = value;
            RaisePropertyChanged(() => NotProcessedCount);
            RaisePropertyChanged(() => HasNotProcessedUGCs);
        }
    }

    public bool HasNotProcessedUGCs => NotProcessedCount > 0;
    public bool IsBusy
    {
        get => _isBusy;
        // IsBusy and IsNotBusy keep each other inverted: setting IsBusy to true sets IsNotBusy to
        // false, which sets IsBusy to true again; that SetProperty sees no change and returns
        // false, which ends the recursion.
        set
        {
            if (SetProperty(ref _isBusy, value))
            {
                IsNotBusy = !_isBusy;
            }
        }
    }

    public bool IsNotBusy
    {
        get => _isNotBusy;
        set
        {
            if (SetProperty(ref _isNotBusy, value))
            {
                IsBusy = !_isNotBusy;
            }
        }
    }

    public bool IsLoading
    {
        get => _isLoading;
        // Same mirrored pattern as IsBusy, paired here with IsNotLoading.
        set
        {
            if (SetProperty(ref _isLoading, value))
            {
                IsNotLoading = !_isLoading;
            }
        }
    }

    public bool IsNotLoading
    {
        get => _isNotLoading;
        set
        {
            if (SetProperty(ref _isNotLoading, value))
            {
                IsLoading = !_isNotLoading;
            }
        }
    }

    public MvxMsgToast ToastMessage
    {
        get => _toastMessage;
        set => SetProperty(ref _toastMessage, value);
    }

    public CreateContentInfosSdo ContentCreationContext
    {
        get => _contentCreationContext;
        // IsUserCanSubmitContent is computed from this context, so it is announced again on every
        // assignment.
        set
        {
            SetProperty(ref _contentCreationContext, value);
            RaisePropertyChanged(() => IsUserCanSubmitContent);
        }
    }

    public bool IsLoadingUgcContext
    {
        get => _isLoadingUgcContext;
        set
        {
            if (_isLoadingUgcContext != value)
            {
                SetProperty(ref _isLoadingUgcContext, value);
            }
        }
    }
    #endregion

    #region Binding commands

    private async Task DoShowUgcChooser()
    {
        // Re-entry guard: a second tap while the context is still loading does nothing.
        if (IsLoadingUgcContext)
        {
            return;
        }

        IsBusy = true;

        try
        {
            IsCreatingUgc = false;
            IsLoading = false;
            IsLoadingUgcContext = true;

            ContentCreationContext =
                await UserService.Instance.GetCreateContentInfos(CancellationToken,
                    GetRequestReturnMode.CacheOnly);

            IsLoadingUgcContext = false;

            // The chooser receives the context loaded just above; the loading flag is cleared
            // before it opens.
            IsCreatingUgc = await UgcHelper.ChooseUgcToCreate(ContentCreationContext);
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }
        finally
        {
            // Runs whether loading or the chooser failed, returning all four flags to their idle
            // values.
            IsBusy = false;
            IsLoading = false;
            IsLoadingUgcContext = false;
            IsCreatingUgc = false;
        }
    }

    /// <summary>
    /// Hands the provider to the shared AuthenticationHelper in Add mode, passing this view model's
    /// cancellation token.
    /// </summary>
    private Task DoAddProvider(AccessProviderTypeSdo provider)
    {
        return AuthenticationHelper.Instance.ProcessSocialProviderAsync(ViewLocation.UgcPopupSettings, provider,
            SocialAuthorizationMode.Add, CancellationToken);
    }

    private async Task DoGoToFailedUgcs()
    {
        await NavigationService.Instance.Navigate<FailedUGCsViewModel>();
    }

    #endregion
    #region Methods

    
    
    private void DoViewAppeared()
    {
        // Android only: asks for the bottom navigation to be hidden each time this view appears.
        if (EltariaApp.Instance.CurrentDevice.IsDroid)
        {
            this.IsBottomNavigationVisible(false);
        }
    }

    private void DoViewDestroy(bool viewFinishing = true)
    {
        // Same platform check as RegisterEvents, which subscribes to toasts only on iOS.
        if (EltariaApp.Instance.CurrentDevice.IsIos)
        {
            EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgToast>(ref ToastMessageSubscription);
        }

        // A view destroyed without finishing keeps its authentication handler and its running
        // tasks.
        if (viewFinishing)
        {
            AuthenticationHelper.Instance.OnAuthenticationBusyEvent -= OnAuthenticationBusyEvent;
            CancelTasks();
        }
    }
    private void RegisterEvents()
    {
        AuthenticationHelper.Instance.OnAuthenticationBusyEvent += OnAuthenticationBusyEvent;

        if (EltariaApp.Instance.CurrentDevice.IsIos)
        {
            EltariaMvxMessenger.Instance.Subscribe<MvxMsgToast>(
                ref ToastMessageSubscription, ToastReceived, MvxReference.Weak);
        }
    }

    /// <summary>
    /// Only the exact type EltariaApiException gets its ApiError added; subclasses are logged like
    /// any other exception. The caller's dictionary is modified, and Add throws if it already holds
    /// an ApiError key.
    /// </summary>
    protected void ManageViewModelException(Exception ex, Dictionary<string, string> additionnalInfos = null)
    {
        // Clearing IsBusy first also sets IsNotBusy to true through the mirrored setters, before
        // the exception is logged.
        IsBusy = false;

        if (ex?.GetType() == typeof(EltariaApiException))
        {
            var exception = ex as EltariaApiException;
            if (exception == null)
            {
                return;
            }

            additionnalInfos ??= new Dictionary<string, string>();
            additionnalInfos.Add("ApiError", exception.ApiError.ToString());
            AppLogger.Instance.TrackException(ex, additionnalInfos);
        }
        else
        {
            AppLogger.Instance.TrackException(ex, additionnalInfos);
        }
    }

    private void OnAuthenticationBusyEvent(object? sender, AuthenticationEvents.AuthenticationBusyEvent authenticationBusyEvent)
    {
        // Chained assignment: IsLoading takes the event's flag, then IsBusy takes the same value,
        // and each mirror flag follows.
        IsBusy = IsLoading = authenticationBusyEvent.IsBusy;
    }



    protected void ToastReceived(MvxMsgToast message)
    {
        ToastMessage = message;
    }

    public async void UpdateNotProcessedBtn()
    {
        // The count drives both the flag and the label: 1 uses the singular format, and any other
        // count, 0 included, uses the plural format, so 3 gives the plural text formatted with 3.
        var failedUgcMsgs = await UgcService.Instance.GetFailedUGCs();

        NotProcessedCount = failedUgcMsgs.Count;

        NotProcessedBtnTitle = failedUgcMsgs.Count == 1
            ? string.Format(EmbeddedResources.MyContent.TxtMyFailedContentButtonLabel, 1)
            : string.Format(EmbeddedResources.MyContent.TxtMyFailedContentsButtonLabel, failedUgcMsgs.Count);
    }

    public async Task GoBackTo(Type viewModelType)
    {
        // Sends a presentation hint naming the target view model type rather than closing this
        // view model directly.
        await NavigationService.Instance.ChangePresentation(new GoBackToPresentationHint(viewModelType));
    }

    #endregion
    #region Navigation

    public virtual async Task Close()
    {
        await NavigationService.Instance.Close(this);
    }

    public virtual void CancelTasks()
    {
        // Does nothing once the current source is already cancelled. Otherwise it cancels before
        // disposing, so tokens already handed out see the cancellation, then installs a fresh
        // source for later work.
        if (_cancellationTokenSource.IsCancellationRequested || CancellationToken.CanBeCanceled == false)
        {
            return;
        }

        _cancellationTokenSource.Cancel();
        _cancellationTokenSource.Dispose();
        _cancellationTokenSource = new CancellationTokenSource();
    }

    #endregion

    protected List<Tuple<WebViewHelper.ObjectType, string>> SetVideoPlayerParams()
    {
        // Without a current user profile the list is empty; otherwise it carries the current
        // access token and its expiry in round-trip (o) ISO 8601 format.
        return EltariaApp.Instance.CurrentUserProfile == null
            ? new List<Tuple<WebViewHelper.ObjectType, string>>()
            : WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken
                .AccessToken,
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));
    }
}

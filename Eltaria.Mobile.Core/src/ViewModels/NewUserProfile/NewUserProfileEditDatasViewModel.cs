/*
 * A view model for a privacy and personal-data screen. On initialization it loads the user's GDPR
 * request summary and copies its flags into bindable properties. It then loads share-CMS entries
 * and splits them into consent-required and consent-free lists. Its commands save the user
 * context, request a data export, open the export archive in a browser, and request account
 * deletion after a confirmation dialog. The two request actions update the UI flags before the
 * server call and put the earlier values back if the call reports failure or throws.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Configs.ShareCMS;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.ShareCMS;
using Eltaria.DataObject.User.Gdpr;
using Eltaria.DataObject.WebAPI.ApiResponses.GdprRequest;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.MyProfile;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme.Styles.Colors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile
{
    public class NewUserProfileEditDatasViewModel : UserBase<NewUserProfileEditDatasViewModel.Navigation>
    {
        #region Nav
        /// <summary>
        /// The parameter passed when navigating to this screen. It carries one flag,
        /// ShouldScrollToDelete, which PrepareImpl stores in Nav.
        /// </summary>
        public class Navigation
        {
            public bool ShouldScrollToDelete { get; set; }

            public Navigation(bool scroll)
            {
                ShouldScrollToDelete = scroll;
            }
        }

        public Navigation Nav { get; set; }
        #endregion

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #region IMvxAsyncCommand
        /// <summary>
        /// Each command property builds a new MvxAsyncCommand every time it is read, so two reads
        /// never return the same command instance.
        /// </summary>
        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(DoSaveProfileSettingsPreference);
        public IMvxAsyncCommand RequestDataDownloadCommand => new MvxAsyncCommand(DoRequestDataDownload);
        public IMvxAsyncCommand DownloadDataCommand => new MvxAsyncCommand(DoDownloadData);
        public IMvxAsyncCommand RequestDeleteAccountCommand => new MvxAsyncCommand(DoRequestDeleteAccount);
        #endregion


        #region Persistence
        /// <summary>
        /// The URL of the current user's medium-size profile image from the CDN service, set once
        /// during InitializeLogic.
        /// </summary>
        private string _currentProfilePicture;
        public string CurrentProfilePicture
        {
            get => _currentProfilePicture; set => SetProperty(ref _currentProfilePicture, value);
        }

        /// <summary>
        /// SaveNeeded is only cleared in this file, after a successful save in
        /// DoSaveProfileSettingsPreference.
        /// </summary>
        private bool _saveNeeded;
        public bool SaveNeeded { get => _saveNeeded; set => SetProperty(ref _saveNeeded, value); }

        private bool _hasLoadedUserSummary;
        public bool HasLoadedUserSummary { get => _hasLoadedUserSummary; set => SetProperty(ref _hasLoadedUserSummary, value); }

        private string _privacyPolicyGdprHtmlHelp;
        public string PrivacyPolicyGdprHtmlHelp
        {
            get => _privacyPolicyGdprHtmlHelp; set => SetProperty(ref _privacyPolicyGdprHtmlHelp, value);
        }

        private bool _isDataDownloadInProgress;
        public bool IsDataDownloadInProgress { get => _isDataDownloadInProgress; set => SetProperty(ref _isDataDownloadInProgress, value); }

        private bool _isDataDownloadResultAvailable;
        public bool IsDataDownloadResultAvailable
        {
            get => _isDataDownloadResultAvailable; set => SetProperty(ref _isDataDownloadResultAvailable, value);
        }

        /// <summary>
        /// The four request flags below start as copies of the server summary. The request actions
        /// then change them locally, so they can differ from UserSummary until the screen reloads.
        /// </summary>
        private bool _canSendDownloadRequest;
        public bool CanSendDownloadRequest { get => _canSendDownloadRequest; set => SetProperty(ref _canSendDownloadRequest, value); }

        private bool _hasPendingDeletionRequest;
        public bool HasPendingDeletionRequest { get => _hasPendingDeletionRequest; set => SetProperty(ref _hasPendingDeletionRequest, value); }

        private bool _canSendDeletionRequest;
        public bool CanSendDeletionRequest { get => _canSendDeletionRequest; set => SetProperty(ref _canSendDeletionRequest, value); }


        private bool _wasLastDeletionRequestRefused;
        public bool WasLastDeletionRequestRefused
        {
            get => _wasLastDeletionRequestRefused; set => SetProperty(ref _wasLastDeletionRequestRefused, value);
        }

        private UserGdprRequestsSummarySdo _userSummary;
        public UserGdprRequestsSummarySdo UserSummary
        {
            get => _userSummary;
            set
            {
                // The three labels raised below are computed from UserSummary and have no setters,
                // so a view bound to them only refreshes through these notifications.
                SetProperty(ref _userSummary, value);

                RaisePropertyChanged(() => TxtDeletionHelpLabel);
                RaisePropertyChanged(() => TxtDeletionRefusedLabel);
                RaisePropertyChanged(() => TxtDownloadResultAvailableLabel);
            }
        }

        private bool _smsAuthorized;
        public bool SmsAuthorized
        {
            get => _smsAuthorized;
            set
            {
                // The value is stored and the change raised only when it actually differs from the
                // current one.
                if (_smsAuthorized != value)
                {
                    SetProperty(ref _smsAuthorized, value);
                }
            }
        }

        private bool _shouldDisplaySmsAuthSection;
        public bool ShouldDisplaySmsAuthSection
        {
            get => _shouldDisplaySmsAuthSection;
            set
            {
                if (_shouldDisplaySmsAuthSection != value)
                {
                    SetProperty(ref _shouldDisplaySmsAuthSection, value);
                }
            }
        }

        private string _txtsmsAuthorizedLabel;
        public string TxtSmsAuthorizedLabel { get => _txtsmsAuthorizedLabel; set => SetProperty(ref _txtsmsAuthorizedLabel, value); }

        private List<ShareCmsViewModel> _consentConfigsList;
        public List<ShareCmsViewModel> ConsentConfigsList { get => _consentConfigsList; set => SetProperty(ref _consentConfigsList, value); }


        private List<ShareCmsViewModel> _noConsentConfigsList;
        public List<ShareCmsViewModel> NoConsentConfigsList { get => _noConsentConfigsList; set => SetProperty(ref _noConsentConfigsList, value); }

        private bool _shouldDisplayConsentBlock;
        public bool ShouldDisplayConsentBlock
        {
            get => _shouldDisplayConsentBlock;
            set
            {
                // ShouldDisplayCMSBlock is derived from this flag and its no-consent twin, so both
                // setters raise its change.
                SetProperty(ref _shouldDisplayConsentBlock, value);

                RaisePropertyChanged(() => ShouldDisplayCMSBlock);
            }
        }
        private bool _shouldDisplayNoConsentBlock;
        public bool ShouldDisplayNoConsentBlock { get => _shouldDisplayNoConsentBlock;
            set
            {
                SetProperty(ref _shouldDisplayNoConsentBlock, value);

                RaisePropertyChanged(() => ShouldDisplayCMSBlock);
            }
        }
        /// <summary>
        /// True when at least one of the two CMS lists has entries. Both flags are false until the
        /// CMS response succeeds.
        /// </summary>
        public bool ShouldDisplayCMSBlock => ShouldDisplayNoConsentBlock || ShouldDisplayConsentBlock;


        private string _consentDescription;
        public string ConsentDescription { get => _consentDescription; set => SetProperty(ref _consentDescription, value); }

        private string _consentTitle;
        public string ConsentTitle { get => _consentTitle; set => SetProperty(ref _consentTitle, value); }

        private string _noConsentTitle;
        public string NoConsentTitle { get => _noConsentTitle; set => SetProperty(ref _noConsentTitle, value); }

        private string _cmsBlockTitle;
        public string CMSBlockTitle { get => _cmsBlockTitle; set => SetProperty(ref _cmsBlockTitle, value); }

        private string _noConsentDescription;
        public string NoConsentDescription { get => _noConsentDescription; set => SetProperty(ref _noConsentDescription, value); }
        #endregion

        #region Captions
        public string TxtNotificationTitle => MenuStrings.MenuEntryNotifications;
        public string TxtDatasTitle => EmbeddedResources.User.TxtMyDataTitle;
        public string TitleVie => EmbeddedResources.User.TxtManageConfidentialityTitle;

        //Download section
        public string TxtDownloadTitle => EmbeddedResources.User.TxtMyDataDownloadTitle;
        public string TxtDownloadHelpLabel => EmbeddedResources.User.TxtMyDataDownloadHelpLabel;
        public string TxtDownloadInProgressLabel => EmbeddedResources.User.TxtMyDataDownloadAlreadyRequestedLabel;
        public string TxtDownloadButton => EmbeddedResources.User.TxtMyDataDownloadButton;
        public string TxtDownloadRequestButton => EmbeddedResources.User.TxtMyDataDownloadRequestButton;

        //Deletion section
        public string TxtDeletionTitle => EmbeddedResources.User.TxtMyDataDeletionTitle;
        public string TxtPendingRequestLabel => EmbeddedResources.User.TxtMyDataDeletionAlreadySentLabel;
        public string TxtDeletionRequestButton => EmbeddedResources.User.TxtMyDataDeletionDeleteButton;
        public string TitleView => EmbeddedResources.User.TxtManageConfidentialityTitle;

        /// <summary>
        /// Empty while the summary or its last download request is null. Otherwise the request's
        /// creation date is formatted with the long-date pattern "D" of the current culture and
        /// inserted into the resource text.
        /// </summary>
        public string TxtDownloadResultAvailableLabel => UserSummary?.LastDownloadDataRequest?.CreationDate == default ? string.Empty : string.Format(EmbeddedResources.User.TxtMyDataDownloadResultLabel, UserSummary.LastDownloadDataRequest.CreationDate.ToString("D"));

        /// <summary>
        /// Empty until the summary loads. When deletion needs admin validation the request-style
        /// help text is shown; otherwise the instant-deletion text is shown.
        /// </summary>
        public string TxtDeletionHelpLabel => UserSummary == null ? string.Empty : UserSummary.DeletionModeHasAdminValidation ? EmbeddedResources.User.TxtMyDataDeletionHelpRequestLabel : EmbeddedResources.User.TxtMyDataDeletionHelpInstantLabel;
        public string TxtDeletionRefusedLabel
        {
            // Returns empty unless the last deletion request was refused. A refusal gets the text
            // with the reason only when the last request exists and its RefusalReason is not
            // blank, and the no-reason text otherwise.
            get
            {
                if (UserSummary == null)
                    return string.Empty;

                if (UserSummary.IsLastDeletionRequestRefused)
                {
                    if (UserSummary.LastDeletionRequest != null && UserSummary.LastDeletionRequest.RefusalReason.IsNotNullOrWhiteSpace())
                        return string.Format(EmbeddedResources.User.TxtMyDataDeletionRefusedWithReasonLabel, UserSummary.LastDeletionRequest.RefusalReason);
                    
                    return EmbeddedResources.User.TxtMyDataDeletionRefusedNoReasonLabel;
                }

                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Set to true on entry to InitializeLogic and back to false on every way out, because the
        /// finally block resets it.
        /// </summary>
        private bool _viewInit;

        #region Lifecycle
        /// <summary>
        /// Uses two try levels. The inner catch only logs failures of the summary or CMS loading,
        /// so the screen still opens with whatever was set before the failure. The outer catch
        /// sends any other exception to ManageViewModelException. The finally block always clears
        /// the busy state.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                _viewInit = IsBusy = true;

                CurrentProfilePicture =
                    ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile?.User?.Id, MediaSize.Medium);

                TxtSmsAuthorizedLabel = "You accept urgent and security notifications by SMS";

                // The SMS authorization section is hidden by default on this screen.
                ShouldDisplaySmsAuthSection = false;

                try
                {
                    // If the service returns a null summary, the first flag read below throws. The
                    // inner catch logs it, and HasLoadedUserSummary stays false.
                    UserSummary = await UserService.Instance.GetMyDataUserSummary(CancellationToken);

                    IsDataDownloadInProgress = UserSummary.HasRunningDownloadDataRequest;
                    IsDataDownloadResultAvailable = UserSummary.HasDownloadDataResult;
                    CanSendDownloadRequest = UserSummary.CanSubmitNewDownloadDataRequest;
                    CanSendDeletionRequest = UserSummary.CanSubmitNewDeletionRequest;
                    HasPendingDeletionRequest = UserSummary.HasPendingDeletionRequest;
                    WasLastDeletionRequestRefused = UserSummary.IsLastDeletionRequestRefused;
                    PrivacyPolicyGdprHtmlHelp = UserSummary.PrivacyPolicyGdprHtmlHelp;

                    // Set only after every summary flag has been copied and before the CMS call. A
                    // CMS failure therefore still leaves the summary section marked as loaded.
                    HasLoadedUserSummary = true;

                    //Load CMS category "concent"
                    var response = await ShareCMSService.Instance.ListShareCms(CancellationToken);
                    // The lists, texts and block flags are assigned only when a successful
                    // response arrives. Otherwise they keep their defaults, so both CMS blocks
                    // stay hidden.
                    if(response != null && response.Success)
                    {
                        // Entries are split on IsConsentRequired into two view-model lists. If
                        // FrontShareCmsList is null, the null-conditional chain leaves both lists
                        // null.
                        ConsentConfigsList = response.FrontShareCmsList?.Where(c => c.IsConsentRequired)?.ToViewModels()?.ToList();
                        NoConsentConfigsList = response.FrontShareCmsList?.Where(c => !c.IsConsentRequired)?.ToViewModels()?.ToList();

                        ConsentDescription = response.FrontShareCmsConsentTexts?.Description;
                        NoConsentDescription = response.FrontShareCmsConsentTexts?.DescriptionNoConsent;

                        // Comparing with true turns a null list into false, so a missing list
                        // hides its block instead of throwing.
                        ShouldDisplayConsentBlock = ConsentConfigsList?.Any() == true;
                        ShouldDisplayNoConsentBlock = NoConsentConfigsList?.Any() == true;

                        ConsentTitle = response.FrontShareCmsConsentTexts?.SubTitleConsent;
                        NoConsentTitle = response.FrontShareCmsConsentTexts?.SubTitleNoConsent;
                        CMSBlockTitle = response.FrontShareCmsConsentTexts?.Title;
                    }

                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

                _viewInit = IsBusy = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                _viewInit = IsBusy = false;
            }
        }
        #endregion

        #region Action
        /// <summary>
        /// Pushes the user context to the server, then shows a confirmation toast and publishes
        /// UserProfileChangedMessage so that subscribers can react. SaveNeeded is cleared only when
        /// all of this succeeds. On failure the exception goes to ManageViewModelException, and an
        /// error toast shows the code that EltariaApiErrorCodeHelper derives from it.
        /// </summary>
        private async Task DoSaveProfileSettingsPreference()
        {
            try
            {
                IsBusy = IsLoading = true;

                await UserContextService.Instance.UpdateUserContext();

                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.User.TxtUserProfilSavedLabel);

                EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));

                IsBusy = IsLoading = SaveNeeded = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);

                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex));
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }

        /// <summary>
        /// Saves both flags first so they can be restored later. Example: starting from
        /// CanSendDownloadRequest true and IsDataDownloadInProgress false, the UI switches to false
        /// and true while the request runs. An unsuccessful result or an exception puts back true
        /// and false. On success the UI keeps showing the request as in progress.
        /// </summary>
        public async Task DoRequestDataDownload()
        {
            bool couldSendDownloadRequest = CanSendDownloadRequest;
            bool wasDataDownloadInProgress = IsDataDownloadInProgress;
            try
            {
                CanSendDownloadRequest = false;
                IsDataDownloadInProgress = true;
                // The call is made without the view model's CancellationToken, unlike the summary
                // and archive calls.
                var result = await UserService.Instance.MyDataRequestDownload();
                if (!result.IsSuccess())
                {
                    CanSendDownloadRequest = couldSendDownloadRequest;
                    IsDataDownloadInProgress = wasDataDownloadInProgress;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

                CanSendDownloadRequest = couldSendDownloadRequest;
                IsDataDownloadInProgress = wasDataDownloadInProgress;
            }
        }

        /// <summary>
        /// Asks for the archive response and opens its Url in the web browser only when the
        /// response reports success. Failures are only logged and give the user no visible
        /// feedback.
        /// </summary>
        public async Task DoDownloadData()
        {
            try
            {
                DownloadMyArchiveResponsePcl response = await UserService.Instance.MyDataDownloadMyArchive(CancellationToken);
                if (response.IsSuccess())
                {
                    XService.Instance.WebBrowser.ShowWebPage(response.Url);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Deletion needs explicit confirmation. The dialog returns a BoolResult whose Value
        /// decides whether the request is sent. Only HasPendingDeletionRequest and
        /// CanSendDeletionRequest are saved here, and those two are the ones restored after a
        /// failure.
        /// </summary>
        public async Task DoRequestDeleteAccount()
        {
            bool hadPendingDeletionRequest = HasPendingDeletionRequest;
            bool couldSendDeletionRequest = CanSendDeletionRequest;
            try
            {
                //Display confirmatino dialog
                bool res = (await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                                                               new GenericConfirmRemoveViewModel.Navigation(EmbeddedResources.User.TxtMyDataDeletionDeleteConfirm,
                                                                                                            Ui.TxtConfirmLabel,
                                                                                                            Ui.TxtCancelLabel,
                                                                                                            false,
                                                                                                            true))).Value;

               

                // When the dialog is cancelled or dismissed with a false value, no flag changes
                // and no request is sent.
                if(res == true)
                {
                    //Set UI ino loading mode
                    HasPendingDeletionRequest = true;
                    // These flags are set before the server call so the deletion section
                    // immediately shows a pending request and hides the request button.
                    CanSendDeletionRequest = false;
                    WasLastDeletionRequestRefused = false;

                    var result = await UserService.Instance.MyDataRequestDeletion();
                    // A result that is not a success reverts the two saved flags. An exception,
                    // including one from the dialog navigation, is logged and reverts them the
                    // same way in the catch block.
                    if (!result.IsSuccess())
                    {
                        HasPendingDeletionRequest = hadPendingDeletionRequest;
                        CanSendDeletionRequest = couldSendDeletionRequest;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

                HasPendingDeletionRequest = hadPendingDeletionRequest;
                CanSendDeletionRequest = couldSendDeletionRequest;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the navigation parameter in Nav. Nothing in this view model reads Nav afterwards.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }
    }
}

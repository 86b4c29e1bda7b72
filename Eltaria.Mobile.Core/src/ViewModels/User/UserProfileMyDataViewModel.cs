/*
 * Backs a screen where the user can ask for a download of their account data, open the finished
 * archive and request account deletion. Initialize fetches a GDPR request summary from UserService
 * and copies its flags into bindable properties. Setting UserSummary also refreshes the labels
 * that are computed from it. The three command methods change those flags before awaiting the
 * service, so bindings react at once, and put them back when the call fails or throws.
 * HasLoadedUserSummary becomes true only when the whole load succeeds.
 */
using System;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    public class UserProfileMyDataViewModel : BaseViewModel<UserProfileMyDataViewModel.Navigation>
    {
        //=============================================================
        // Properties
        //=============================================================
        private bool _hasLoadedUserSummary = false;
        private string _privacyPolicyGdprHtmlHelp = null;
        private bool _isDataDownloadInProgress = false;
        private bool _isDataDownloadResultAvailable = false;
        private bool _canSendDownloadRequest = false;
        private bool _hasPendingDeletionRequest = false;
        private bool _canSendDeletionRequest = false;
        private bool _wasLastDeletionRequestRefused = false;
        private DataObject.User.Gdpr.UserGdprRequestsSummarySdo _userSummary = null;

        //=============================================================
        // Navigation
        //=============================================================
        public Navigation Nav { get; set; }

        /// <summary>
        /// Has no members, so the parameter passed to PrepareImpl carries no data for this screen.
        /// </summary>
        public class Navigation
        {

        }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        //=============================================================
        // Init
        //=============================================================
        public override async System.Threading.Tasks.Task Initialize()
        {
            // An exception from the fetch or from reading the summary is logged and swallowed.
            // Every flag then keeps its false default and HasLoadedUserSummary stays false, which
            // lets bindings tell a failed load from a finished one.
            try
            {
                // Assigned through the property, not the field, so the three summary-derived
                // labels are re-raised before the flags below are copied.
                UserSummary = await UserService.Instance.GetMyDataUserSummary(CancellationToken);
                IsDataDownloadInProgress = UserSummary.HasRunningDownloadDataRequest;
                IsDataDownloadResultAvailable = UserSummary.HasDownloadDataResult;
                CanSendDownloadRequest = UserSummary.CanSubmitNewDownloadDataRequest;
                CanSendDeletionRequest = UserSummary.CanSubmitNewDeletionRequest;
                HasPendingDeletionRequest = UserSummary.HasPendingDeletionRequest;
                WasLastDeletionRequestRefused = UserSummary.IsLastDeletionRequestRefused;
                PrivacyPolicyGdprHtmlHelp = UserSummary.PrivacyPolicyGdprHtmlHelp;
                // Set last, so it turns true only after every preceding copy has run without
                // throwing.
                HasLoadedUserSummary = true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public bool HasLoadedUserSummary
        {
            get => _hasLoadedUserSummary;
            set => SetProperty(ref _hasLoadedUserSummary, value);
        }

        public string PrivacyPolicyGdprHtmlHelp
        {
            get => _privacyPolicyGdprHtmlHelp;
            set => SetProperty(ref _privacyPolicyGdprHtmlHelp, value);
        }



        public bool IsDataDownloadInProgress
        {
            get => _isDataDownloadInProgress;
            set => SetProperty(ref _isDataDownloadInProgress, value);
        }

        public bool IsDataDownloadResultAvailable
        {
            get => _isDataDownloadResultAvailable;
            set => SetProperty(ref _isDataDownloadResultAvailable, value);
        }

        public bool CanSendDownloadRequest
        {
            get => _canSendDownloadRequest;
            set => SetProperty(ref _canSendDownloadRequest, value);
        }

        public bool HasPendingDeletionRequest
        {
            get => _hasPendingDeletionRequest;
            set => SetProperty(ref _hasPendingDeletionRequest, value);
        }

        public bool CanSendDeletionRequest
        {
            get => _canSendDeletionRequest;
            set => SetProperty(ref _canSendDeletionRequest, value);
        }

        public bool WasLastDeletionRequestRefused
        {
            get => _wasLastDeletionRequestRefused;
            set => SetProperty(ref _wasLastDeletionRequestRefused, value);
        }

        public DataObject.User.Gdpr.UserGdprRequestsSummarySdo UserSummary
        {
            get => _userSummary;
            set
            {
                // SetProperty notifies only for UserSummary itself. The computed labels have no
                // backing field, so their bindings learn of a new summary only from these explicit
                // raises, which fire even when the same instance is assigned again.
                SetProperty(ref _userSummary, value);
                RaisePropertyChanged(() => TxtDeletionHelpLabel);
                RaisePropertyChanged(() => TxtDeletionRefusedLabel);
                RaisePropertyChanged(() => TxtDownloadResultAvailableLabel);
            }
        }

        public string TxtDownloadTitle => EmbeddedResources.User.TxtMyDataDownloadTitle;
        public string TxtDownloadHelpLabel => EmbeddedResources.User.TxtMyDataDownloadHelpLabel;
        public string TxtDownloadInProgressLabel => EmbeddedResources.User.TxtMyDataDownloadAlreadyRequestedLabel;
        /// <summary>
        /// Empty until a summary exists with a last download request whose CreationDate is not the
        /// default DateTime. Otherwise the date is written with the current culture's long date
        /// pattern ("D") and inserted into the resource format string.
        /// </summary>
        public string TxtDownloadResultAvailableLabel =>
            UserSummary != null 
            && UserSummary.LastDownloadDataRequest != null 
            && UserSummary.LastDownloadDataRequest.CreationDate != default
            ? string.Format(EmbeddedResources.User.TxtMyDataDownloadResultLabel, UserSummary.LastDownloadDataRequest.CreationDate.ToString("D"))
            : string.Empty;
        public string TxtDownloadButton => EmbeddedResources.User.TxtMyDataDownloadButton;
        public string TxtDownloadRequestButton => EmbeddedResources.User.TxtMyDataDownloadRequestButton;

        public string TxtDeletionTitle => EmbeddedResources.User.TxtMyDataDeletionTitle;
        /// <summary>
        /// Picks the help text by whether deletion needs admin validation: the request text if it
        /// does, the instant text if not. It is empty before the summary loads.
        /// </summary>
        public string TxtDeletionHelpLabel =>
            UserSummary == null ? string.Empty
            : UserSummary.DeletionModeHasAdminValidation
                ? EmbeddedResources.User.TxtMyDataDeletionHelpRequestLabel
                : EmbeddedResources.User.TxtMyDataDeletionHelpInstantLabel;

        public string TxtPendingRequestLabel => EmbeddedResources.User.TxtMyDataDeletionAlreadySentLabel;
        /// <summary>
        /// With IsLastDeletionRequestRefused true and a reason such as "Open invoices", that reason
        /// is formatted into the with-reason text. A missing LastDeletionRequest or a null or
        /// whitespace reason gives the no-reason text, and the label is empty when the request was
        /// not refused. It reads the summary directly, so clearing WasLastDeletionRequestRefused in
        /// RequestDeleteAccount does not clear this text.
        /// </summary>
        public string TxtDeletionRefusedLabel =>
            UserSummary == null ? string.Empty
            : UserSummary.IsLastDeletionRequestRefused
                ? UserSummary.LastDeletionRequest != null && UserSummary.LastDeletionRequest.RefusalReason.IsNotNullOrWhiteSpace()
                    ? string.Format(EmbeddedResources.User.TxtMyDataDeletionRefusedWithReasonLabel, UserSummary.LastDeletionRequest.RefusalReason)
                    : EmbeddedResources.User.TxtMyDataDeletionRefusedNoReasonLabel
                : string.Empty;
        public string TxtDeletionRequestButton => EmbeddedResources.User.TxtMyDataDeletionDeleteButton;

        /// <summary>
        /// Each read of the property builds a new MvxAsyncCommand around RequestDataDownload.
        /// </summary>
        public IMvxAsyncCommand RequestDataDownloadCommand => new MvxAsyncCommand(RequestDataDownload);
        public async System.Threading.Tasks.Task RequestDataDownload()
        {
            try
            {
                // Flipped before the await so bindings see the request as started while the call
                // runs. A result that is not a success restores both flags so the user can try
                // again.
                CanSendDownloadRequest = false;
                IsDataDownloadInProgress = true;
                var result = await UserService.Instance.MyDataRequestDownload();
                if (!result.IsSuccess())
                {
                    CanSendDownloadRequest = true;
                    IsDataDownloadInProgress = false;
                }
            }
            catch (Exception ex)
            {
                // Undo the optimistic state on an exception, as is done above for a failed result.
                CanSendDownloadRequest = true;
                IsDataDownloadInProgress = false;
                AppLogger.Instance.TrackException(ex);
            }
        }

        public IMvxAsyncCommand DownloadDataCommand => new MvxAsyncCommand(DownloadData);
        public async System.Threading.Tasks.Task DownloadData()
        {
            try
            {
                // Only a successful result opens its Url in the platform web browser. A failed
                // result changes nothing on screen, and exceptions are only logged.
                var result = await UserService.Instance.MyDataDownloadMyArchive(CancellationToken);
                if (result.IsSuccess())
                {
                    XService.Instance.WebBrowser.ShowWebPage(result.Url);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public IMvxAsyncCommand RequestDeleteAccountCommand => new MvxAsyncCommand(RequestDeleteAccount);
        public async System.Threading.Tasks.Task RequestDeleteAccount()
        {
            try
            {
                // Opens the generic confirm dialog with the deletion confirmation text and the
                // confirm and cancel labels, then waits for its BoolResult. A false value means
                // the user declined, and nothing else happens.
                var confirmdDeletionResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
                    new GenericConfirmRemoveViewModel.Navigation (EmbeddedResources.User.TxtMyDataDeletionDeleteConfirm, Ui.TxtConfirmLabel, Ui.TxtCancelLabel));
                if (confirmdDeletionResult.Value)
                {
                    // Marks a deletion as pending and hides any earlier refusal before the service
                    // call. A failed result restores the pending and can-send flags, but
                    // WasLastDeletionRequestRefused stays false.
                    HasPendingDeletionRequest = true;
                    CanSendDeletionRequest = false;
                    WasLastDeletionRequestRefused = false;
                    var result = await UserService.Instance.MyDataRequestDeletion();
                    if (!result.IsSuccess())
                    {
                        HasPendingDeletionRequest = false;
                        CanSendDeletionRequest = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for exceptions from the dialog as well as from the service call. In both
                // cases the screen is left able to send a new deletion request.
                HasPendingDeletionRequest = false;
                CanSendDeletionRequest = true;
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}

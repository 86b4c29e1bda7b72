/*
 * Backs the page where a post, comment or user is reported with a free-text reason, and where a
 * user's contents can be hidden or shown. PrepareImpl copies the navigation parameters, looks up
 * the user's name, blocked and reported state, and picks a title for the report type. Confirming
 * sends the report to ReportContentService with the id that matches the type and shows an error
 * toast on failure. Hiding flips IsBlocked after a successful service call, and
 * ShouldDisplayThanks turns true once either the report or the block has taken effect.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.ReportContentService;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.ReportContent
{
    public class ReportContentViewModel : BaseViewModel<ReportContentViewModel.Navigation>
    {
        /// <summary>
        /// ReportActionSheetViewModel.DoReportContent fills this in; only ReportType is required.
        /// </summary>
        public class Navigation
        {
            public Navigation(AbusiveContentType reportType)
            {
                ReportType = reportType;
            }

            public Guid PostId { get; set; }

            public Guid CommentId { get; set; }

            public Guid UserId { get; set; }

            public bool CanBlock { get; set; }

            public AbusiveContentType ReportType { get; set; }
        }

        string _reasonPlaceholder;
        public string ReasonPlaceholder { get => _reasonPlaceholder; set => SetProperty(ref _reasonPlaceholder, value); }

        string _reason;
        public string Reason { get => _reason; set => SetProperty(ref _reason, value); }

        string _title;
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        Guid _postId;
        public Guid PostId { get => _postId; set => SetProperty(ref _postId, value); }

        Guid _commentId;
        public Guid CommentId { get => _commentId; set => SetProperty(ref _commentId, value); }

        Guid _userId;
        public Guid UserId { get => _userId; set => SetProperty(ref _userId, value); }

        string _userName;
        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }

        bool _isBlocked;
        public bool IsBlocked
        {
            get => _isBlocked;
            set
            {
                // The events are raised by hand rather than through SetProperty so that the
                // dependent ShouldDisplayThanks is notified too; both fire even when the value is
                // unchanged.
                _isBlocked = value;
                RaisePropertyChanged(() => IsBlocked);
                RaisePropertyChanged(() => ShouldDisplayThanks);
            }
        }

        bool _hasReported;
        public bool HasReported
        {
            get => _hasReported; set
            {
                // Same pattern as IsBlocked: ShouldDisplayThanks depends on this value, so it is
                // notified as well.
                _hasReported = value;
                RaisePropertyChanged(() => HasReported);
                RaisePropertyChanged(() => ShouldDisplayThanks);
            }
        }

        bool _shouldDisplayHideBlock;
        public bool ShouldDisplayHideBlock
        {
            get => _shouldDisplayHideBlock;
            set => SetProperty(ref _shouldDisplayHideBlock, value);
        }

        bool _canBlock;
        public bool CanBlock { get => _canBlock; set => SetProperty(ref _canBlock, value); }

        /// <summary>
        /// For example, HasReported false with IsBlocked true gives true.
        /// </summary>
        public bool ShouldDisplayThanks => HasReported || IsBlocked;

        public IMvxAsyncCommand ConfirmReportContentCommand => new MvxAsyncCommand(DoConfirmReportContent);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        public IMvxAsyncCommand HideContentCommand => new MvxAsyncCommand(DoHideContent);

        /// <summary>
        /// Kept whole because the report commands switch on Nav.ReportType instead of a copied
        /// property.
        /// </summary>
        public Navigation Nav { get; set; }
        /// <summary>
        /// This is async void, so the caller cannot await the user lookup; the page can appear
        /// before UserName, IsBlocked and HasReported arrive, and their change notifications update
        /// it later.
        /// </summary>
        protected override async void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
            PostId = parameter.PostId;
            CommentId = parameter.CommentId;
            UserId = parameter.UserId;
            CanBlock = parameter.CanBlock;

            // The hide/show option needs a known user, the company's block setting and the
            // caller's CanBlock; if any one is missing, the option is hidden.
            ShouldDisplayHideBlock = UserId != Guid.Empty && EltariaApp.Instance.CurrentCompanyParameters.BlockUserEnabled && CanBlock;

            if (UserId != Guid.Empty)
            {
                try
                {
                    var user = await UserService.Instance.GetUserDetailAsync(UserId, UserDetailPageSectionKeySdo.General.ToString("D"), CancellationToken);
                    if (user != null)
                    {
                        UserName = user.SectionDetailGeneral.DisplayName;
                        IsBlocked = user.SectionDetailGeneral.IsBlocked;
                        // If the user was already reported, ShouldDisplayThanks turns on right
                        // away.
                        HasReported = user.SectionDetailGeneral.IsReported;
                    }
                }
                catch (Exception ex)
                {
                    ManageViewModelException(ex);
                }
            }

            ReasonPlaceholder = ReportContentStrings.TxtReportContentReasonPlaceholder;
            // This runs after the awaited lookup, so the title appears only once the lookup has
            // finished or failed.
            switch (Nav.ReportType)
            {
                case AbusiveContentType.Content:
                    Title = ReportContentStrings.TxtReportContentButtonLabel;
                    break;
                case AbusiveContentType.Comment:
                    Title = ReportContentStrings.TxtReportCommentButtonLabel;
                    break;
                case AbusiveContentType.User:
                    Title = ReportContentStrings.TxtReportUserButtonLabel;
                    break;
            }
        }

        async Task DoConfirmReportContent()
        {
            try
            {
                // For a ReportType outside the three cases, no call is made, success stays false
                // and the toast carries an empty message.
                var success = false;
                string successString = string.Empty, failureString = string.Empty;

                switch (Nav.ReportType)
                {
                    case AbusiveContentType.Content:
                        // Each case reports by a different id (PostId, CommentId or UserId) and
                        // sends Reason as typed, which can be null.
                        success = await ReportContentService.Instance.ReportContent(CancellationToken, PostId, Reason);
                        successString = ReportContentStrings.TxtReportContentSuccessLabel;
                        failureString = ReportContentStrings.TxtReportContentFailedLabel;
                        break;
                    case AbusiveContentType.Comment:
                        success = await ReportContentService.Instance.ReportComment(CancellationToken, CommentId, Reason);
                        successString = ReportContentStrings.TxtReportCommentSuccessLabel;
                        failureString = ReportContentStrings.TxtReportCommentFailedLabel;
                        break;
                    case AbusiveContentType.User:
                        success = await ReportContentService.Instance.ReportUser(CancellationToken, UserId, Reason);
                        successString = ReportContentStrings.TxtReportUserSuccessLabel;
                        failureString = ReportContentStrings.TxtReportUserFailedLabel;
                        break;
                }

                if (!success)
                {
                    ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, failureString, MvxMsgToast.ToastLength.Long);
                }

                // Written on both outcomes; a false result also clears ShouldDisplayThanks unless
                // IsBlocked is set.
                HasReported = success;

            }
            catch (Exception ex)
            {
                // The same per-type failure message is repeated here, so a thrown error and a
                // false result look alike to the user; HasReported is left unchanged.
                var failureString = string.Empty;
                switch (Nav.ReportType)
                {
                    case AbusiveContentType.Content:
                        failureString = ReportContentStrings.TxtReportContentFailedLabel;
                        break;
                    case AbusiveContentType.Comment:
                        failureString = ReportContentStrings.TxtReportCommentFailedLabel;
                        break;
                    case AbusiveContentType.User:
                        failureString = ReportContentStrings.TxtReportUserFailedLabel;
                        break;
                }
                ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, failureString, MvxMsgToast.ToastLength.Long);

                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Closes the page without sending anything.
        /// </summary>
        Task DoCancel() => Close();

        async Task DoHideContent()
        {
            // IsBlocked is the current state; it is updated here after a successful call.
            var operSuccess = await ReportContentService.Instance.TryBlockUser(CancellationToken, UserId, UserName, IsBlocked);
            // Only a successful call flips the local state, so the button and ShouldDisplayThanks
            // follow; a failed call leaves it as it was.
            if (operSuccess)
            {
                IsBlocked = !IsBlocked;
            }
            // Unlike the action sheet, this page closes on Android only after a successful call
            // and stays open otherwise.
            if (EltariaApp.Instance.CurrentDevice.IsDroid && operSuccess)
            {
                await Close();
            }
        }
    }
}

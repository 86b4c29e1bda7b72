/*
 * Backs an action sheet that offers to report a post, comment or user and to hide or show a user's
 * contents. PrepareImpl copies the navigation parameters, then Initialize looks up the user's name
 * and blocked state and decides which buttons appear and what the block button says. The report
 * command passes the same ids on to ReportContentViewModel, and the block command passes the user
 * and the current blocked state to ReportContentService. On Android both commands close the sheet
 * first.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.ReportContentService;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.ReportContent
{
    public class ReportActionSheetViewModel : BaseViewModel<ReportActionSheetViewModel.Navigation>
    {
        bool _shouldShowReportContentButton;
        public bool ShouldShowReportContentButton { get => _shouldShowReportContentButton; set => SetProperty(ref _shouldShowReportContentButton, value); }

        bool _shouldShowBlockContentButton;
        public bool ShouldShowBlockContentButton { get => _shouldShowBlockContentButton; set => SetProperty(ref _shouldShowBlockContentButton, value); }

        bool _isBlocked;
        public bool IsBlocked { get => _isBlocked; set => SetProperty(ref _isBlocked, value); }

        Guid _userId;
        public Guid UserId { get => _userId; set => SetProperty(ref _userId, value); }

        string _userName;
        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }

        Guid _postId;
        public Guid PostId { get => _postId; set => SetProperty(ref _postId, value); }

        Guid _commentId;
        public Guid CommentId { get => _commentId; set => SetProperty(ref _commentId, value); }

        AbusiveContentType _reportType;
        public AbusiveContentType ReportType { get => _reportType; set => SetProperty(ref _reportType, value); }

        string _reportString;
        public string ReportString { get => _reportString; set => SetProperty(ref _reportString, value); }

        string _blockString;
        public string BlockString { get => _blockString; set => SetProperty(ref _blockString, value); }

        bool _canBlock;
        public bool CanBlock { get => _canBlock; set => SetProperty(ref _canBlock, value); }

        /// <summary>
        /// InitializeLogic reads UserId and CanBlock, so PrepareImpl must have set them before this
        /// runs.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// A new command object is built each time the property is read.
        /// </summary>
        public IMvxAsyncCommand ReportContentCommand => new MvxAsyncCommand(DoReportContent);

        public IMvxAsyncCommand BlockContentCommand => new MvxAsyncCommand(DoBlockContent);

        protected override void PrepareImpl(Navigation parameter)
        {
            UserId = parameter.UserId;
            PostId = parameter.PostId;
            CommentId = parameter.CommentId;
            ReportType = parameter.ReportType;
            CanBlock = parameter.CanBlock;

            // For any other ReportType, ReportString keeps its previous value, which is null on a
            // fresh instance.
            switch (ReportType)
            {
                case AbusiveContentType.Content:
                    ReportString = Moblocks.TxtReportActionTitle;
                    break;
                case AbusiveContentType.Comment:
                    ReportString = ReportContentStrings.TxtReportCommentButtonLabel;
                    break;
                case AbusiveContentType.User:
                    ReportString = ReportContentStrings.TxtReportUserButtonLabel;
                    break;
            }
        }

        async Task InitializeLogic()
        {
            try
            {
                // With Guid.Empty there is no lookup, so UserName stays null and IsBlocked false,
                // and the report button depends only on the company setting.
                if (UserId != Guid.Empty)
                {
                    // Only the General section is requested, keyed by the enum's numeric text from
                    // ToString("D").
                    var user = await UserService.Instance.GetUserDetailAsync(UserId, UserDetailPageSectionKeySdo.General.ToString("D"), CancellationToken);
                    if (user != null)
                    {
                        UserName = user.SectionDetailGeneral.DisplayName;
                        IsBlocked = user.SectionDetailGeneral.IsBlocked;
                    }
                }

                // For example, ReportContentEnabled true with IsBlocked true hides the report
                // button.
                ShouldShowReportContentButton = EltariaApp.Instance.CurrentCompanyParameters.ReportContentEnabled && !IsBlocked;
                // Both the company's block setting and the caller's CanBlock must be true.
                ShouldShowBlockContentButton = EltariaApp.Instance.CurrentCompanyParameters.BlockUserEnabled && CanBlock;

                // The label follows the state: a blocked user gets the show-contents text and any
                // other user the hide-contents text, each with UserName as the format argument.
                BlockString = IsBlocked ? string.Format(ReportContentStrings.TxtShowContentsButtonLabel, UserName) : string.Format(ReportContentStrings.TxtHideContentsButtonLabel, UserName);
            }
            catch (Exception ex)
            {
                // A failed lookup skips the steps above, so both button flags stay false and
                // BlockString stays unset.
                ManageViewModelException(ex);
            }
        }

        public async Task DoReportContent()
        {
            // On Android the sheet closes before the next step; on other platforms it stays open.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                await Close();
            }

            // Every id and CanBlock are passed on, so the report page can look up the same user
            // and decide its own hide option.
            await NavigationService.Instance.Navigate<ReportContentViewModel, ReportContentViewModel.Navigation>(new ReportContentViewModel.Navigation(ReportType) { PostId = PostId, CommentId = CommentId, UserId = UserId, CanBlock = CanBlock });
        }

        public async Task DoBlockContent()
        {
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                await Close();
            }

            // IsBlocked is the state before the call, and this view model does not change it
            // afterwards.
            await ReportContentService.Instance.TryBlockUser(CancellationToken, UserId, UserName, IsBlocked);
        }


        /// <summary>
        /// Parameters for opening the sheet; the constructor requires ReportType, and ids that are
        /// not set stay Guid.Empty.
        /// </summary>
        public class Navigation
        {
            public Guid UserId { get; set; }

            public Guid PostId { get; set; }

            public Guid CommentId { get; set; }

            public bool CanBlock { get; set; }

            public AbusiveContentType ReportType { get; set; }

            public Navigation(AbusiveContentType reportType)
            {
                ReportType = reportType;
            }
        }
    }
}

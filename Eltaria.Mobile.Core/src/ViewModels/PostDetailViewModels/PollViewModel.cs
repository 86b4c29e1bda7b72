/*
 * Drives a poll screen that shows a post's poll as a web page. PrepareImpl must run before
 * Initialize: it stores the navigation data and the post, and Initialize uses both to build the
 * localized poll address, the auth parameters for the web view and, for flash polls only, a
 * quick-poll view model. When the poll reports that it has finished, the post is marked finished,
 * reloaded from the service and a refresh message is published. Other post ids can be opened in a
 * new detail screen.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Search.Models.Enums;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SearchItems;
using Eltaria.DataObject.Appointment;
using Eltaria.DataObject.PreDefined;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Constants;
using Eltaria.Mobile.Common.Exceptions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Actions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Participant;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialMedia;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Merges;
using Eltaria.Mobile.Core.ViewModels.QrCode;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.ViewersAdded.BodyPreview;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Profiles;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Twitter;
using Eltaria.Mobile.Common.Models.Theming;
using Eltaria.Mobile.Core.MessageBus.Messages;
using Eltaria.Mobile.Core.MessageBus.Messages.Posts;
using Eltaria.Mobile.Core.Plugins.Timing;
using Eltaria.Mobile.Core.Services.Appointment;
using Eltaria.Mobile.Core.Services.Download;
using Eltaria.Mobile.Core.Services.Profile;
using Eltaria.Mobile.Core.Services.Reactions;
using Eltaria.Mobile.Core.Services.Settings;
using Eltaria.Mobile.Core.Utils;
using Eltaria.Mobile.Core.ViewModels.EditText;
using Eltaria.Mobile.Core.ViewModels.Groups.Main;
using Eltaria.Mobile.Core.ViewModels.Groups.Sub;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Reaction;
using Eltaria.Mobile.Core.ViewModels.Share.Story;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall.Horizontal.Media;
using Eltaria.Mobile.Core.WebApi;
using Eltaria.Mobile.Theme.Converters;
using Polly;
using Renlaro.ZalreTix.WebAPI.Client.Api.Api10;
using Eltaria.Mobile.Common.Data;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Theme;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// Takes PollNavigation as its navigation parameter; the same instance is kept in _navigation
    /// for Initialize.
    /// </summary>
    public class PollViewModel : PostDetailBase<PollViewModel.PollNavigation>
    {
        private EltariaPostSdo _post;
        private FlashPollPostViewModel _quickPoll;
        private string _pollUrl;
        private Uri _pollUri;
        public const string PollStartFName = "pollReady";
        public const string PollEndFName = "pollFinished";
        private PollNavigation _navigation;
        /// <summary>
        /// Holds the access token and its expiry; filled by SetPollParams during Initialize, so it
        /// stays null until then.
        /// </summary>
        public List<Tuple<WebViewHelper.ObjectType, string>> PollParams { get; private set; }

        public string PollName { get; set; }
        /// <summary>
        /// True only for a flash poll whose info reports IsFinished; a regular poll always gives
        /// false.
        /// </summary>
        public bool ShowQuickPollResults => Post.FlashPollInfos != null && Post.FlashPollInfos.IsFinished;

        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        #region Properties

        public EltariaPostSdo Post
        {
            get => _post;
            set => SetProperty(ref _post, value);
        }
        public FlashPollPostViewModel QuickPoll
        {
            get => _quickPoll;
            set => SetProperty(ref _quickPoll, value);
        }

        public string PollUrl
        {
            get => _pollUrl;
            set => SetProperty(ref _pollUrl, value);
        }

        public Uri PollUri
        {
            get => _pollUri;
            set => SetProperty(ref _pollUri, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// The getter builds a new command each time it is read, so every binding gets its own
        /// instance.
        /// </summary>
        public IMvxAsyncCommand ReportPollFinished => new MvxAsyncCommand(DoReportPollFinished);
        public IMvxAsyncCommand<Guid> ShowPostDetailCommand => new MvxAsyncCommand<Guid>(ShowPostDetail);

        #endregion


        public override Task Initialize() => InitializeLogic();

        private Task InitializeLogic()
        {
            // Needs PrepareImpl to have run first, because _navigation and Post are both set
            // there.
            SetPollUrl(_navigation.PostMoblock.Post.Id);
            SetPollParams();

            PollName = _navigation.PollName;
            ThePostMoblock = _navigation.PostMoblock;
            // Built only when the post carries flash-poll info; a regular poll leaves QuickPoll
            // null.
            QuickPoll = Post.FlashPollInfos != null ? new FlashPollPostViewModel(Post) : null;

            return Task.CompletedTask;
        }

        private void SetPollUrl(Guid pollId)
        {
            // Only the language part of the UI culture is sent, so a French (Canada) culture gives
            // "fr".
            var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // The relative path is resolved against WebRootUrl by standard URI rules, so a root
            // without a trailing slash loses its last segment.
            PollUri = new Uri(new Uri(GlobalConfiguration.WebRootUrl), $"{EltariaApp.Instance.CurrentCompany.Permalink}/Poll/{pollId}/{EltariaApp.Instance.CurrentDevice.Os}?lang={lang}");
            PollUrl = PollUri.ToString();
        }

        private void SetPollParams()
        {
            // The expiry uses the round-trip "o" format, which keeps the full time and the offset
            // or UTC marker.
            PollParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken,
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));
        }


        /// <summary>
        /// Marks the post finished locally first, so the local post shows the new state even if the
        /// reload below fails.
        /// </summary>
        private async Task DoReportPollFinished()
        {
            IsBusy = true;

            // A post with flash-poll info is a flash poll; any other post is handled as a regular
            // poll.
            if (Post.FlashPollInfos != null)
            {
                ThePostMoblock.Post.SetFlashPollFinished();
            }
            else
            {
                ThePostMoblock.Post.SetPollFinished();
            }

            // The result is discarded. Awaiting the call means subscribers get RefreshPostMessage
            // only after the reload has ended, failed or not.
            try
            {
                await PostService.Instance.GetByIdAsync(ThePostMoblock.Post.Id, CancellationToken, true);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            // Published whether or not the reload succeeded, so listeners always refresh this
            // post.
            EltariaMvxMessenger.Instance.Publish(new RefreshPostMessage(this, ThePostMoblock.Post.Id));

            IsBusy = false;
        }


        private async Task ShowPostDetail(Guid postId)
        {
            try
            {
                // Unlike the reload in DoReportPollFinished, this fetch passes false as its last
                // argument.
                var posts = await PostService.Instance.GetByIdAsync(postId, CancellationToken, false);
                // The new detail tags its moblock with PollViewModel as the type it was opened
                // from and wraps the same post in a bookmark view model.
                var navData = PostDetailNavigation.Create(
                    new PostMoblockViewModel(posts, null, typeof(PollViewModel)), new BookmarkViewModel(posts));

                await PostDetailService.Instance.ShowDetail(navData,
                    isBusy => { }, false, CancellationToken, true, false);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        protected override void PrepareImpl(PollNavigation parameter)
        {
            _navigation = parameter;
            // Post is set here, before Initialize, because InitializeLogic reads
            // Post.FlashPollInfos.
            Post = parameter.PostMoblock.Post;
        }

        /// <summary>
        /// Overridden with an empty body, so the base class builds no social action buttons for
        /// poll posts.
        /// </summary>
        protected override void CreateSocialActionButtonsViewModel(Guid postId)
        {
        }

        /// <summary>
        /// PostMoblock must not be null: both PrepareImpl and InitializeLogic dereference it
        /// without a check.
        /// </summary>
        public class PollNavigation
        {
            public PostMoblockViewModel PostMoblock { get; set; }

            public string PollName { get; set; }
        }
    }
}

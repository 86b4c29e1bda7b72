/*
 * Shows a quiz post in a web view. PrepareImpl stores the navigation and the post, so it must run
 * before Initialize. Initialize then builds the quiz address from the web root, the company
 * permalink, the post id, the device OS and the UI language. It also builds the web view
 * parameters from the current access token. When the page reports the quiz finished, the post is
 * marked finished, fetched again and a refresh message is broadcast. Links to other posts open in
 * the regular post detail.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.MessageBus.Messages.Posts;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// Shows a quiz page in a web view, authenticated with the current access token, as the poll
    /// page does. It reports completion back so the post is reloaded.
    /// </summary>
    public class QuizzViewModel : PostDetailBase<QuizzViewModel.QuizzNavigation>
    {
        /// <summary>
        /// Set in PrepareImpl from the navigation's post tile.
        /// </summary>
        private EltariaPostSdo _thePost;
        private string _quizzUrl;
        /// <summary>
        /// Read by Initialize, so Initialize fails with a null reference if PrepareImpl has not run
        /// first.
        /// </summary>
        private QuizzNavigation _navigation;

        /// <summary>
        /// Built from the access token and its expiry, formatted as an ISO 8601 round-trip string
        /// by the "o" format.
        /// </summary>
        public List<Tuple<WebViewHelper.ObjectType, string>> QuizzParams { get; private set; }

        public string QuizzName { get; set; }

        public override void ViewAppeared()
        {
            // The bottom navigation is hidden while the quiz is shown.
            this.IsBottomNavigationVisible(false);
        }

        #region Properties

        public EltariaPostSdo ThePost
        {
            get => _thePost;
            set => SetProperty(ref _thePost, value);
        }

        public string QuizzUrl
        {
            get => _quizzUrl;
            set => SetProperty(ref _quizzUrl, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of a command property builds a new command instance.
        /// </summary>
        public IMvxAsyncCommand ReportQuizzFinished => new MvxAsyncCommand(DoReportQuizzFinished);
        public IMvxAsyncCommand<Guid> ShowPostDetailCommand => new MvxAsyncCommand<Guid>(ShowPostDetail);

        #endregion

        public override Task Initialize()
        {
            // Two-letter language code of the UI culture, for example "fr" for a French culture.
            var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // The relative part is resolved against the web root. For example, permalink "acme",
            // an OS value "Android" and language "fr" give
            // ".../acme/Quizz/{postId}/Android?lang=fr". Standard Uri resolution replaces whatever
            // follows the web root's last slash.
            QuizzUrl = new Uri(new Uri(GlobalConfiguration.WebRootUrl),
                $"{EltariaApp.Instance.CurrentCompany.Permalink}/Quizz/{_navigation.PostMoblock.Post.Id}/{EltariaApp.Instance.CurrentDevice.Os}?lang={lang}").ToString();
            QuizzParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken,
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));

            QuizzName = _navigation.QuizzName;
            ThePostMoblock = _navigation.PostMoblock;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Marks the quiz finished locally, reloads the post, then broadcasts the refresh.
        /// </summary>
        private async Task DoReportQuizzFinished()
        {
            IsBusy = true;

            ThePostMoblock.Post.SetQuizzFinished();

            try
            {
                // The returned post is not kept here. Other screens pick up the change through the
                // refresh message that follows.
                await PostService.Instance.GetByIdAsync(ThePostMoblock.Post.Id, CancellationToken, true);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            EltariaMvxMessenger.Instance.Publish(new RefreshPostMessage(this, ThePostMoblock.Post.Id));

            // IsBusy is reset on every path, because the reload's errors are caught above.
            IsBusy = false;
        }

        /// <summary>
        /// Fetches the linked post by id and opens it in the post detail. The busy callback does
        /// nothing, so this screen shows no progress while the post opens. Errors from the fetch or
        /// from navigation go to the shared handler.
        /// </summary>
        private async Task ShowPostDetail(Guid postId)
        {
            try
            {
                var post = await PostService.Instance.GetByIdAsync(postId, CancellationToken, false);
                var navData = PostDetailNavigation.Create(
                    new PostMoblockViewModel(post, null, typeof(QuizzViewModel)), new BookmarkViewModel(post));

                await PostDetailService.Instance.ShowDetail(navData,
                    isBusy => { }, false, CancellationToken, true, false);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Must run before Initialize, which reads the stored navigation.
        /// </summary>
        protected override void PrepareImpl(QuizzNavigation parameter)
        {
            _navigation = parameter;
            ThePost = parameter.PostMoblock.Post;
        }

        /// <summary>
        /// The quiz page creates no social action buttons.
        /// </summary>
        protected override void CreateSocialActionButtonsViewModel(Guid postId)
        {
        }

        public class QuizzNavigation
        {
            public PostMoblockViewModel PostMoblock { get; set; }

            public string QuizzName { get; set; }
        }
    }
}

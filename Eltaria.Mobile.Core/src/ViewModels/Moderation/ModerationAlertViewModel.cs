/*
 * Shows a popup that reports moderation findings. The caller builds a Navigation holding either a
 * list of per-field results or a bad-terms string. PrepareImpl stores it, and Initialize then
 * copies the matching HTML text into the title, content, share or comment text property. Each
 * ShouldDisplay flag is true only when its text is non-empty, so the view shows only the sections
 * that received text. ClosePopupCommand closes the popup through the navigation service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Moderation;
using Eltaria.DataObject.WebAPI.ApiResponses.Livestreams;
using Eltaria.DataObject.WebAPI.ApiResponses.Moderation;
using Eltaria.Mobile.Client.ApiClients;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Utils.StringUtils;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logging;

using System.Linq;
using Eltaria.DataObject.WebAPI.ApiResponses.SystemParameter;

namespace Eltaria.Mobile.Core.ViewModels.Moderation
{
    public class ModerationAlertViewModel
        : BaseViewModel<ModerationAlertViewModel.Navigation>
    {
        /// <summary>
        /// Carries the popup's input. Each constructor sets only one of Results or BadTerms,
        /// leaving the other null, and InitializeLogic picks its branch by whether Results is null.
        /// </summary>
        public class Navigation
        {
            /// <summary>
            /// The keys name the results to show in each section; a section gets the first result
            /// whose Name equals its key.
            /// </summary>
            public Navigation(
                List<ModerateTextResultSdo> results,
                ModerationConfigCategorySdo mode,
                string titleKey = "", string contentKey = "", string shareKey = "")
            {
                Results = results;
                Mode = mode;
                TitleKey = titleKey;
                ContentKey = contentKey;
                ShareKey = shareKey;
            }
            /// <summary>
            /// Used for plain-string findings; Results stays null, so only the comment section can
            /// be filled.
            /// </summary>
            public Navigation(string badterms,
                ModerationConfigCategorySdo mode,
                string titleKey = "", string contentKey = "", string shareKey = "")
            {
                BadTerms = badterms;
                Mode = mode;
                TitleKey = titleKey;
                ContentKey = contentKey;
                ShareKey = shareKey;
            }
            public List<ModerateTextResultSdo> Results { get; set; }
            public ModerationConfigCategorySdo Mode { get; set; }
            public string TitleKey { get; set; }
            public string ContentKey { get; set; }
            public string ShareKey { get; set; }
            public string BadTerms { get; set; }
        }

        public ModerationAlertViewModel() { }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public IMvxAsyncCommand ClosePopupCommand => new MvxAsyncCommand(DoClosePopupCommand);

        /// <summary>
        /// Recomputed on each read from the text property. A section whose key matched nothing, or
        /// matched a result that is not HTML, has null text and stays hidden.
        /// </summary>
        public bool ShouldDisplayTitleResult => !string.IsNullOrEmpty(TitleResultText);
        public bool ShouldDisplayContentResult => !string.IsNullOrEmpty(ContentResultText);
        public bool ShouldDisplayShareResult => !string.IsNullOrEmpty(ShareResultText);
        public bool ShouldDisplayCommentResult => !string.IsNullOrEmpty(CommentResultText);


        private ModerateTextResultSdo _titleResult;
        public ModerateTextResultSdo TitleResult
        {
            get => _titleResult;
            set => SetProperty(ref _titleResult, value);
        }

        private string _titleResultText;
        public string TitleResultText
        {
            get => _titleResultText;
            set => SetProperty(ref _titleResultText, value);
        }

        private ModerateTextResultSdo _contentResult;
        public ModerateTextResultSdo ContentResult
        {
            get => _contentResult;
            set => SetProperty(ref _contentResult, value);
        }
        private string _contentResultText;
        public string ContentResultText
        {
            get => _contentResultText;
            set => SetProperty(ref _contentResultText, value);
        }

        private ModerateTextResultSdo _shareResult;
        public ModerateTextResultSdo ShareResult
        {
            get => _shareResult;
            set => SetProperty(ref _shareResult, value);
        }
        private string _shareResultText;
        public string ShareResultText
        {
            get => _shareResultText;
            set => SetProperty(ref _shareResultText, value);
        }

        private string _commentResultText;
        public string CommentResultText
        {
            get => _commentResultText;
            set => SetProperty(ref _commentResultText, value);
        }


        /// <summary>
        /// Set by PrepareImpl, which must run before Initialize because InitializeLogic reads it
        /// without a null check.
        /// </summary>
        private Navigation _nav { get; set; }
        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

        private Task InitializeLogic()
        {
            // Example: if Results holds an HtmlModerateTextResultSdo named "title" and TitleKey is
            // "title", TitleResult gets that result and TitleResultText gets its HtmlText, so
            // ShouldDisplayTitleResult becomes true. Content and share are looked up the same way.
            if(_nav.Results != null)
            {
                TitleResult = _nav.Results.FirstOrDefault(r => r.Name == _nav.TitleKey);
                // Only the HTML result type carries display text; any other match is kept in
                // TitleResult but leaves the text unset.
                if (TitleResult is HtmlModerateTextResultSdo titleResult)
                {
                    TitleResultText = titleResult.HtmlText;
                }

                ContentResult = _nav.Results.FirstOrDefault(r => r.Name == _nav.ContentKey);
                if (ContentResult is HtmlModerateTextResultSdo contentResult)
                {
                    ContentResultText = contentResult.HtmlText;
                }

                ShareResult = _nav.Results.FirstOrDefault(r => r.Name == _nav.ShareKey);
                if (ShareResult is HtmlModerateTextResultSdo shareResult)
                {
                    ShareResultText = shareResult.HtmlText;
                }
            }
            else
            {
                // Without per-field results, the whole bad-terms string goes to the comment
                // section and the three result properties stay null.
                CommentResultText = _nav.BadTerms;
            }

            // All the work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        private async Task DoClosePopupCommand()
        {
            await CloseNav();
        }

        private Task CloseNav()
        {
            // Closes this view model through the shared navigation service instance and hands back
            // that call's task for the command to await.
            return NavigationService.Instance.Close(this);
        }

    }
}

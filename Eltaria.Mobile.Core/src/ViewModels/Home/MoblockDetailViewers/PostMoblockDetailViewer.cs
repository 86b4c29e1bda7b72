using System;
using System.Threading.Tasks;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Posts;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using System.Threading;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

#nullable enable

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockDetailViewers
{
    internal class PostMoblockDetailViewer : MoblockDetailViewer
    {
        public override async Task<bool> ShowDetail(MoblockViewModel moblockViewModel, CancellationToken ct)
        {
            if (moblockViewModel is PostMoblockViewModel postMoblockViewModel)
            {
                var questionnaire = postMoblockViewModel.Post.PollInfos;
                var quizz = postMoblockViewModel.Post.QuizzInfos;

                // A poll opens no detail when it has no call to action. It also opens none when a
                // quick poll exists and either wall v2 is enabled or the post is not pinned.
                if (questionnaire != null && (!questionnaire.HasCta || (postMoblockViewModel.QuickPoll != null && (EltariaApp.Instance.IsWallV2Enabled || !postMoblockViewModel.IsPinned))))
                {
                    return false;
                }

                // A quiz opens a detail only when it has a call to action.
                if (quizz != null && !quizz.HasCta)
                {
                    return false;
                }
                
                // Mandatory posts open with the feedback action hidden.
                var hideFeedbackAction = await MandatoryService.Instance.IsPostMandatory(postMoblockViewModel.Post.Id, ct);
                
                var myContentNavigationResult = await PostDetailService.Instance.ShowDetail(
                    PostDetailNavigation.Create(postMoblockViewModel, postMoblockViewModel.BookmarkInfos, null, null, null, isMandatory: hideFeedbackAction), _ => { }, false, ct);

                // True only when the post was archived from the detail. A null navigation result
                // counts as false.
                return myContentNavigationResult != null && myContentNavigationResult.Action == MyContentPostActionResult.Archived;
            }
            AppLogger.Instance.TrackException(
                $"{GetType().Name} can only treat object of type {typeof(PostMoblockViewModel).Name}");
            return false;
        }
    }
}

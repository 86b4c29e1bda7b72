/*
 * Routes a poll post to the screen that fits it. SmcPoll posts open the SMC screen only when their
 * poll has a CTA. Other polls open PollViewModel when HasCta is true. Otherwise they show a
 * notification detail saying the poll was already answered or cannot be answered. Every path
 * returns a result with action None for the post's id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Eltaria.Mobile.Core.Services.Exceptions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.SMC;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

internal class PollDetailViewer : PostDetailViewer
{
    public override async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters, Action<bool> isBusyNotifier, bool editable, CancellationToken ct, bool fromMyContents = false)
    {
        if (navigationParameters.PostMoblock.Post.PostSocSubType == DataObject.Post.PostSocSubtypeSdo.SmcPoll)
        {
            // An SMC poll without a CTA opens nothing. Here PollInfos is read without a null
            // guard.
            if (!navigationParameters.PostMoblock.Post.PollInfos.HasCta)
            {
                return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
            }

            // The SMC screen receives only the post id.
            await ((IMvxNavigationService)NavigationService.Instance).Navigate<SMCViewModel, SMCViewModel.SMCNavigation>(
                new SMCViewModel.SMCNavigation
                {
                    PostId = navigationParameters.PostMoblock.Post.Id,
                }
            );
            return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
        }
        else
        {
            // A null PollInfos and a false HasCta are treated alike: no poll screen is opened.
            if (navigationParameters.PostMoblock.Post.PollInfos?.HasCta != true)
            {
                // IsUserFinished true picks the "already answered" title; false or null picks the
                // "cannot answer" title.
                var message = new Common.Models.ApiExtended.NotificationExtended
                {
                    Title = navigationParameters.PostMoblock.Post.PollInfos?.IsUserFinished == true
                        ? EmbeddedResources.Polls.TxtAlreadyAnsweredPollTitle
                        : EmbeddedResources.Polls.TxtCannotAnswerPollTitle,
                };

                // The notification screen's navigation receives the caller's cancellation token,
                // unlike the poll and SMC navigations.
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<GeneralNotificationDetailViewModel,
                        GeneralNotificationDetailViewModel.Navigation>(
                        new GeneralNotificationDetailViewModel.Navigation(message, true),
                        null,
                        ct);

                return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
            }
        
            // Hands over the whole moblock and uses the post title as the poll name.
            await ((IMvxNavigationService)NavigationService.Instance).Navigate<PollViewModel, PollViewModel.PollNavigation>(
                new PollViewModel.PollNavigation
                {
                    PostMoblock = navigationParameters.PostMoblock,
                    PollName = navigationParameters.PostMoblock.Post.Title
                }
            );
            return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
        }
    }
}

/*
 * Opens the quiz screen when the post's quiz has a CTA. Otherwise it shows a notification detail
 * whose title says the quiz was already answered or cannot be answered. Both paths return a result
 * with action None for the post's id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Eltaria.Mobile.Core.Services.Exceptions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

internal class QuizzDetailViewer : PostDetailViewer
{
    public override async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters, Action<bool> isBusyNotifier, bool editable, CancellationToken ct, bool fromMyContents = false)
    {
        // A null QuizzInfos counts as having no CTA.
        if (navigationParameters.PostMoblock.Post.QuizzInfos?.HasCta != true)
        {
            var message = new Common.Models.ApiExtended.NotificationExtended
            {
                Title = navigationParameters.PostMoblock.Post.QuizzInfos?.IsUserFinished == true
                    ? QuizzStrings.TxtAlreadyAnsweredQuizzTitle
                    : QuizzStrings.TxtCannotAnswerQuizzTitle,
            };

            await ((IMvxNavigationService)NavigationService.Instance).Navigate<GeneralNotificationDetailViewModel,
                    GeneralNotificationDetailViewModel.Navigation>(
                    new GeneralNotificationDetailViewModel.Navigation(message, true),
                    null,
                    ct);

            return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
        }

        // Hands over the whole moblock and uses the post title as the quiz name. Unlike the
        // notification path, no cancellation token is passed.
        await ((IMvxNavigationService)NavigationService.Instance).Navigate<QuizzViewModel, QuizzViewModel.QuizzNavigation>(
            new QuizzViewModel.QuizzNavigation
            {
                PostMoblock = navigationParameters.PostMoblock,
                QuizzName = navigationParameters.PostMoblock.Post.Title
            }
        );
        return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
    }
}

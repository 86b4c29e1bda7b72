/*
 * Turns quiz answer data objects into flash-poll answer view models, each built with the post the
 * answers belong to.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;

namespace Eltaria.Mobile.Core.Extensions;

public static class PostQuizzAnswerSdoExtensions
{
    public static IEnumerable<FlashPollAnswerViewModel> ToFlashPollAnswerViewModels(this IEnumerable<PostQuizzAnswerSdo> answers, EltariaPostSdo post)
    {
        // Each answer gets the same post, and ToList builds every view model right away.
        return answers.Select(a => a.ToFlashPollAnswerViewModel(post)).ToList();
    }

    public static FlashPollAnswerViewModel ToFlashPollAnswerViewModel(this PostQuizzAnswerSdo answer, EltariaPostSdo post)
    {
        return new FlashPollAnswerViewModel(answer, post);
    }
}

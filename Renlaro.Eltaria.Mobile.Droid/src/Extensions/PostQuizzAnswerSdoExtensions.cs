/*
 * Builds the display text of a quiz answer with its vote count, the answer text in bold.
 */
using Android.Text;
using Android.Text.Style;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class PostQuizzAnswerSdoExtensions
    {
        public static ISpannable ToFormattedAnswer(
            this PostQuizzAnswerSdo answer, int participantNumber)
        {
            var pluralExpression = string.Empty;

            // Only counts above one take the plural label, so 0 and 1 both use the singular.
            if (participantNumber > 1)
            {
                pluralExpression = FlashPoll.TxtQuickPollVotesPluralLabel;
            }
            else
            {
                pluralExpression = FlashPoll.TxtQuickPollVotesSingularLabel;
            }

            // The non-breaking space keeps the count and its label on one line. For Text "Yes" and
            // 3, the bold span covers indices 0 to 3, so only "Yes" is bold.
            var spanText = new SpannableString($"{answer.Text} ({participantNumber}\u00A0{pluralExpression})");
            spanText.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, answer.Text.Length, SpanTypes.ExclusiveExclusive);

            return spanText;
        }
    }
}

/*
 * Colours user mentions in an editable text. AddSpans lays a foreground colour over each mention
 * MentionBox holds, and RemoveSpans strips every ForegroundColorSpan from the whole text. Calling
 * RemoveSpans first keeps repeated AddSpans calls from stacking spans.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using AndroidX.Core.Content;
using Eltaria.Mobile.Core.Controls.MentionBox;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class StringBuilderExtensions
    {
        public static void RemoveSpans(this SpannableStringBuilder stringBuilder)
        {
            var spans = stringBuilder.GetSpans(0, stringBuilder.Length(),
                Java.Lang.Class.FromType(typeof(ForegroundColorSpan)));

            foreach (var span in spans)
            {
                stringBuilder.RemoveSpan(span);
            }
        }

        public static void AddSpans(this SpannableStringBuilder stringBuilder)
        {
            foreach (var userMention in MentionBox.Instance.UserMentions)
            {
                // A mention's EndIndex is inclusive while span ends are exclusive, so a mention at
                // 0..4 gets span [0,5). Indices outside the text make SetSpan throw.
                stringBuilder.SetSpan(
                    new ForegroundColorSpan(new Color(ContextCompat.GetColor(
                            AndroidService.Instance.Context,
                            Resource.Color.color_text_post_user_mention))),
                    userMention.StartIndex, userMention.EndIndex + 1, SpanTypes.ExclusiveExclusive);
            }
        }
    }
}

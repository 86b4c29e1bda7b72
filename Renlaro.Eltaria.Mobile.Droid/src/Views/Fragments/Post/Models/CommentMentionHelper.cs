/*
 * Turns a mention parsing result into styled text: each mention's range in the parsed string gets
 * a clickable span that carries the mentioned user's id and the theme's button color. Callers
 * first parse the text with the exposed MentionParser, then pass its result here.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models
{
    public class CommentMentionHelper
    {
        public SpannableStringBuilder HandleMentionParsingResult(MentionParsingResult mentionParsingResult)
        {
            var mentionSpannable = new SpannableStringBuilder(mentionParsingResult.ParsedString);

            foreach (var mention in mentionParsingResult.Mentions)
            {
                var uniqueColor = ThemeService.Instance.ButtonsColor.ToAndroidColor();
                // The span starts at StartIndex and runs for the length of UserFullname, so a
                // mention at 6 with a 7-character name covers 6 to 13. InclusiveInclusive makes
                // text inserted at either edge part of the span.
                mentionSpannable.SetSpan(new UserMentionLinkClickableSpan(mention.UserId.ToString(), uniqueColor), mention.StartIndex, mention.StartIndex + mention.UserFullname.Length, SpanTypes.InclusiveInclusive);
            }

            return mentionSpannable;
        }

        public MentionParser MentionParser = new MentionParser();
    }
}

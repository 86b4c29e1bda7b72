using Android.Text;
using Android.Widget;
using Eltaria.Mobile.Core.Controls.MentionBox;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    /// <summary>
    /// Rewrites a text field after the shared MentionBox changed its mentions, colouring every
    /// mention it holds. The caller detaches its own text watcher around these calls.
    /// </summary>
    public static class EditTextExtensions
    {
        /// <summary>
        /// The text becomes the formatted comment, every mention coloured, and the caret goes to
        /// the end.
        /// </summary>
        public static void DoMentionAdded(this EditText editText, CommentModifiedEventArgs args)
        {
            var text = new SpannableStringBuilder(args.NewFormattedComment ?? string.Empty);
            text.AddSpans();

            editText.SetText(text, TextView.BufferType.Spannable);
            editText.SetSelection(editText.Text.Length);
        }

        /// <summary>
        /// The colouring is made again from the mentions left; the caret stays where it was.
        /// </summary>
        public static void DoMentionDeleted(this EditText editText)
        {
            var text = new SpannableStringBuilder(editText.EditableText);
            text.RemoveSpans();
            text.AddSpans();

            var selectionStart = editText.SelectionStart;
            editText.SetText(text, TextView.BufferType.Spannable);
            editText.SetSelection(selectionStart);
        }

        /// <summary>
        /// The colouring goes, the text stays and the caret goes to the end.
        /// </summary>
        public static void DoMentionCleaned(this EditText editText)
        {
            var text = new SpannableStringBuilder(editText.EditableText);
            text.RemoveSpans();

            editText.SetText(text, TextView.BufferType.Spannable);
            editText.SetSelection(editText.Text.Length);
        }
    }
}

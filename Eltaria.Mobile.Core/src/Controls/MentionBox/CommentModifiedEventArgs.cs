using System;

namespace Eltaria.Mobile.Core.Controls.MentionBox
{
    /// <summary>
    /// Raised when a mention is added to or removed from a comment, with the comment's new text.
    /// </summary>
    public class CommentModifiedEventArgs : EventArgs
    {
        public string NewFormattedComment { get; set; }
    }
}

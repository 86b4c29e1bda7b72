/*
 * Reports the result of adding a bookmark, with an optional message.
 */
using System;

namespace Eltaria.DataObject.Bookmark
{
    public class AddBookmarkResultSdo
    {
        public AddBookmarkResultSdo()
        {
        }

        public AddBookmarkResultSdo(bool isAddDone)
        {
            this.IsAddDone = isAddDone;
        }

        public AddBookmarkResultSdo(bool isAddDone, string message)
        {
            this.IsAddDone = isAddDone;
            this.Message = message;
        }

        public bool IsAddDone { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Both are nullable, and no constructor sets them, so they stay null unless assigned
        /// afterwards.
        /// </summary>
        public Guid? BokId { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}

/*
 * Represents a saved post bookmark. It has helpers that build the view model a tile button reads
 * and that copy the shared fields into a derived bookmark type.
 */
using System;

namespace Eltaria.DataObject.Bookmark
{
    public class BookmarkSdo
    {
        /// <summary>
        /// Each new instance gets a fresh id unless one is assigned. This includes instances
        /// created by GenericClone, which then overwrites the id.
        /// </summary>
        public Guid BokId { get; set; } = Guid.NewGuid();
        public Guid CompanyId { get; set; }
        public DateTime CreatedAt { get; set; }
        public Guid Owner { get; set; }
        public BookmarkTypeSdo BookmarkType { get; set; }
        public Guid PostId { get; set; }

        /// <summary>
        /// Returns an anonymous object whose property names, such as is_bookmarked, are the keys a
        /// serializer writes; is_bookmarked is always true.
        /// </summary>
        public object GetJsViewModelForTileButton()
        {
            var message = new { is_bookmarked = true, _bookmarkId = BokId, _bookmarkDate = CreatedAt };
            return message;
        }

        /// <summary>
        /// Makes a shallow copy of the six base properties into a new T. Any properties T adds
        /// beyond BookmarkSdo keep their default values.
        /// </summary>
        public T GenericClone<T>() where T : BookmarkSdo, new()
        {
            BookmarkSdo clone = this;
            T typedClone = new T();

            typedClone.BokId = clone.BokId;
            typedClone.BookmarkType = clone.BookmarkType;
            typedClone.CompanyId = clone.CompanyId;
            typedClone.CreatedAt = clone.CreatedAt;
            typedClone.Owner = clone.Owner;
            typedClone.PostId = clone.PostId;

            return typedClone;
        }
    }
}

/*
 * Requests a page of bookmarks for one owner in a company, optionally limited to given posts and
 * one bookmark type.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Bookmark
{
    public class ListBookmarkRequestSdo
    {
        public Guid CompanyId { get; set; }
        public Guid Owner { get; set; }
        public int Count { get; set; }
        public string ContinuationToken { get; set; }
        public List<Guid> PostIds { get; set; }
        public BookmarkTypeSdo? BookmarkType { get; set; }

        /// <summary>
        /// A null, empty or whitespace ContinuationToken means the first page is being requested.
        /// </summary>
        public bool IsFirstPage()
        {
            return string.IsNullOrWhiteSpace(this.ContinuationToken);
        }
    }
}

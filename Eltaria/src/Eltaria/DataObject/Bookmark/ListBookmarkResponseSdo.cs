/*
 * Returns a page of bookmarks together with its ContinuationToken.
 */
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.Bookmark
{
    public class ListBookmarkResponseSdo
    {        
        public string ContinuationToken { get; set; }
        public List<BookmarkSdo> Bookmarks { get; set; }
    }
}

/*
 * A queued bookmark add or remove, sent as a resilient POST body or a DELETE request.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Bookmark;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.Bookmarks.Models
{
    public class BookmarkAction : BaseResilientPostRequest<AddBookmarkRequestPcl>, IResilientDeleteRequest
    {
        /// <summary>
        /// Date records creation time in UTC; IsToAdd picks whether a flush replays the action as
        /// an add or a remove.
        /// </summary>
        public BookmarkAction(bool isToAdd)
        {
            IsToAdd = isToAdd;
            Date = DateTime.UtcNow;
        }
        

        public bool IsToAdd { get; private set; }
        
        /// <summary>
        /// Used in the DELETE path; not set by the constructor.
        /// </summary>
        public Guid BookmarkId { get; set; }
        
        public DateTime Date { get; private set; }

        /// <summary>
        /// Always empty, so the DELETE carries no query string beyond the id in the path.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ToQueryParameters()
        {
            return new List<KeyValuePair<string, string>>();
        }
    }
}

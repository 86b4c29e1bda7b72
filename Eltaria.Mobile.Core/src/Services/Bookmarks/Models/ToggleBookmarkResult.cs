/*
 * Generic outcome of a bookmark add or remove: success flag, the originating action, the typed
 * server response and any exception.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.Bookmarks.Models
{
    public class
        ToggleBookmarkResult<TResponse> : IResilientHttpResult<BookmarkAction, TResponse>
        where TResponse : ControllerResponsePcl
    {
        public bool IsSuccess { get; set; }
        public BookmarkAction Request { get; set; }
        public TResponse Response { get; set; }
        public Exception Error { get; set; }
    }
}

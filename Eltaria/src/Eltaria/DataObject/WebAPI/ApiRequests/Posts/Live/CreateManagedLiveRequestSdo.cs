/*
 * Creates a managed live from a title and free-form string key-value setup options.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Posts.Live
{
    public class CreateManagedLiveRequestSdo
    {
        public string Title { get; set; }
        public Dictionary<string, string> SetupLiveOptions { get; set; }
    }

}

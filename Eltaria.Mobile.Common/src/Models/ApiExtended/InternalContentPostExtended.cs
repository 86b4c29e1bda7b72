using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// An internal content post as the web API returns it, with its medias as the post detail
    /// lists them for download.
    /// </summary>
    public class InternalContentPostExtended : InternalContentPost
    {
        public List<InternalContentPostMediaExtended> MediasAttachments { get; set; }
    }
}

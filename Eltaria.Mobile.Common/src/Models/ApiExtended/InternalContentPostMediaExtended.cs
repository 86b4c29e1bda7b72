using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// A media attached to an internal content post, as the post detail lists it: its file name,
    /// where to download it and preview it, and the icon shown for it.
    /// </summary>
    public class InternalContentPostMediaExtended
    {
        public MediaTypePCL MediaType { get; set; }

        public Guid? MedId { get; set; }

        public string FileName { get; set; }

        public string DownloadUrl { get; set; }

        public string PreviewUrl { get; set; }

        public string IconUrl { get; set; }
    }
}
